using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Cross-scene ad caller: keeps one instance across scene loads and hands each request on to the
/// ad service.
/// </summary>
public class AdsManager : MonoBehaviour {

    public static AdsManager Instance;

    /// <summary>
    /// Keeps the first instance across scene loads; any later copy destroys itself.
    /// </summary>
    void Awake()
    {
        if(Instance == null)
        {
            Instance = this;
        }
        else if(Instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    public void ShowInterstitial()
    {
        Advertisement.Show("interstitial");
    }

    public void ShowUnityAdd()
    {
        Advertisement.Show("video");
    }

    public void ShowBannerAtBottom()
    {
        Advertisement.Banner.SetPosition(BannerPosition.BOTTOM_CENTER);
        Advertisement.Banner.Show("banner");
    }
}
