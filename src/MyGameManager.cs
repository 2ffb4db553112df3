/*
 * A single persistent instance that carries the selected level, the selected jet and the sound
 * setting across scene loads. Any later copy destroys itself in Awake.
 */
using UnityEngine;

public class MyGameManager : MonoBehaviour {

    public static MyGameManager instance;
    public int level_Selected;
    public int JetSelected;
    public int Win;
    public int sound;


	void Start () {	
	}
    void Awake()
    {
        if(instance == null)
        {
            instance = this;
        }
        else if(instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);

        sound = 1;

    }
}
