// Stand-in for Unity's ad service: it shows no ad and prints which placement was asked for.
namespace UnityEngine.Advertisements
{
    public enum BannerPosition { BOTTOM_CENTER }

    public static class Advertisement
    {
        public static void Show(string placementId)
        {
            Debug.Log("Ad asked for: " + placementId);
        }

        public static class Banner
        {
            static BannerPosition position;

            public static void SetPosition(BannerPosition bannerPosition)
            {
                position = bannerPosition;
            }

            public static void Show(string placementId)
            {
                Debug.Log("Ad asked for: " + placementId + " at " + position);
            }
        }
    }
}
