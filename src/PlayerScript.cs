/*
 * Updates the player aircraft's HUD each frame and ends the level. Update refreshes distance,
 * altitude, fuel and speed. Altitude and speed share one cockpit alarm, and each check stops it
 * only when the other warning is off. Triggers switch between a landing mode (ReduceSpeed zone,
 * speed cap 20) and a takeoff mode (speed cap 800 and rising pitch). Landing on the runway, a
 * crash or running out of fuel ends the level through components found on "CF2-Canvas".
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerScript : MonoBehaviour
{

    /// <summary>
    /// Set when the aircraft touches the Runway and cleared when the level completes or the
    /// aircraft crashes. While it is true, Update keeps scheduling Landed.
    /// </summary>
    private bool isLanded = false;
    private bool isFuelEmpty = false;
    /// <summary>
    /// Largest distance reached so far in this run; dist never lowers it.
    /// </summary>
    public float previousDistance;
    public GameObject[] Wheels;
    /// <summary>
    /// Indexed by level_Selected, so it needs an entry for every level that can be selected.
    /// </summary>
    public GameObject[] playerInitialPositions;

    public Text timer;
    public Text distancePause;
    public Text distanceFail;
    public Text distanceComplete;
    public Text Altitude;
    public Text JetSpeed;
    public Text CoinsCollected;
    public Text InstructionText;

    public Image FuelImage;
    public AudioSource CheckPointSound;

    /// <summary>
    /// True after leaving a ReduceSpeed zone. While it is true, Update raises the pitch every frame
    /// until the next ReduceSpeed zone is entered.
    /// </summary>
    bool isTakeoff = false;
    private float speed = 0.5f;
    private float pitchIncrease = 0.0015f;

    public AudioSource ButtonSound;
    public AudioSource PilotTalk;
    public AudioSource cockpitAlarm;

    void Start()
    {

        // Resets only this run's coin counter; the saved Coins and Score totals carry over between
        // runs.
        PlayerPrefs.SetInt("CoinsCollected", 0);
        transform.position = playerInitialPositions[MyGameManager.instance.level_Selected].transform.position;

        
    }
    void Awake()
    {

    }

    void Update()
    {
        dist();
        altitude();

        Fuel();

        if (isLanded == true && !IsInvoking("Landed"))
        {
            // While landed is set, one Landed call at a time runs 5 seconds later. It completes the
            // level only if speed is 20 or less by then.
            Invoke("Landed", 5);
        }
        if (isTakeoff == true)
        {
            // Adds 0.0015 per frame. For example, 600 frames, about 10 seconds at 60 fps, add 0.9
            // to the pitch.
            gameObject.GetComponent<FlightSystem>().pitch += pitchIncrease;

        }

        // Above the speed cap, the readout shows a warning instead of a number and the alarm
        // loops.
        if (gameObject.GetComponent<FlightSystem>().Speed > gameObject.GetComponent<FlightSystem>().SpeedMax)
        {
            if (!cockpitAlarm.isPlaying)
            {
                cockpitAlarm.Play();
            }
            cockpitAlarm.loop = true;
            JetSpeed.text = "Maximum speed.";
        }
        else
        {
            // The altitude warning keeps the alarm that it started.
            if (!Altitude.GetComponent<Animator>().enabled)
            {
                cockpitAlarm.Stop();
                cockpitAlarm.loop = false;
            }
            CalculateSpeed();


        }
    }

    void dist()
    {
        float z = transform.position.z;
        float startZ =playerInitialPositions[MyGameManager.instance.level_Selected].transform.position.z;

        // Distance is measured only along z from the level's start point. For example, 2400 units
        // gives 2.4, shown as "2 Miles".
        float distance = z - startZ;

        distance = Mathf.Abs(distance * 0.001f);

        if (distance > previousDistance)
        {
            previousDistance = distance;
        }

        distancePause.text = Mathf.RoundToInt(distance).ToString()+ " Miles";
        distanceFail.text = Mathf.RoundToInt(distance).ToString()+ " Miles";
        distanceComplete.text = Mathf.RoundToInt(distance).ToString()+ " Miles";

    }
    void altitude()
    {
        float currentAltitude = transform.position.y;

        // Altitude warning band of 70 to 200 units: the readout animates and the alarm loops.
        // Outside the band both stop, unless the speed warning keeps the alarm.
        if (currentAltitude <= 200 && currentAltitude >= 70)
        {

            Altitude.GetComponent<Animator>().enabled = true;

            if (!cockpitAlarm.isPlaying)
            {
                cockpitAlarm.Play();
            }
            cockpitAlarm.loop = true;

        }
        else
        {
            Altitude.GetComponent<Animator>().enabled = false;

            if (gameObject.GetComponent<FlightSystem>().Speed <= gameObject.GetComponent<FlightSystem>().SpeedMax)
            {
                cockpitAlarm.Stop();
                cockpitAlarm.loop = false;
            }
        }

        Altitude.text = Mathf.Abs(Mathf.RoundToInt(currentAltitude)).ToString();
    }

    void Landed()
    {
        // If the speed is still above 20, isLanded stays true, so Update schedules another check 5
        // seconds later.
        if (gameObject.GetComponent<FlightSystem>().Speed <= 20)
        {
            GameObject.Find("CF2-Canvas").GetComponent<GameStates>().Func_LevelComplete();
            isLanded = false;
        }
    }

    void CalculateSpeed()
    {
        JetSpeed.text = Mathf.RoundToInt(gameObject.GetComponent<FlightSystem>().Speed).ToString();
    }

    void Fuel()
    {
        // Drains per frame, not per second. From full (1) it empties in 50,000 frames, about 14
        // minutes at 60 fps, and then fails the level once.
        FuelImage.GetComponent<Image>().fillAmount -= 0.00002f;

        // isFuelEmpty makes sure the level fails only once, even though the fill stays at 0 in
        // later frames.
        if (FuelImage.GetComponent<Image>().fillAmount <= 0 && isFuelEmpty == false)
        {
            isFuelEmpty = true;
            GameObject.Find("CF2-Canvas").GetComponent<GameStates>().Func_LevelFail();


        }
    }



    void hide_InstructionText()
    {
        InstructionText.text = string.Empty;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "ReduceSpeed")
        {
            // Caps the speed at 20 inside the zone, the same limit Landed needs to complete the
            // level.
            gameObject.GetComponent<FlightSystem>().SpeedMax = 20;

            GameObject.Find("CF2-Canvas").GetComponent<GamePlay>().BreakForce = 0.2f;

            // Uses the capsule collider inside the zone. enableCollider switches back to the box
            // collider 2 seconds after leaving the zone.
            gameObject.GetComponent<CapsuleCollider>().enabled = true;
            gameObject.GetComponent<BoxCollider>().enabled = false;

            isTakeoff = false;
        }

        if (col.gameObject.tag == "Landing")
        {
            PilotTalk.Play();
            cockpitAlarm.Play();
            Wheels[0].GetComponent<Animator>().Play("WheelDown");


            Wheels[1].GetComponent<Animator>().Play("WheelDown");


            Wheels[2].GetComponent<Animator>().Play("WheelDown");


            InstructionText.GetComponent<Text>().enabled = true;
            InstructionText.text = "Reduce your speed to Land.";
            Invoke("hide_InstructionText", 5);
        }
        if (col.gameObject.tag == "CrossPoint")
        {
            CheckPointSound.Play();
            Destroy(col.gameObject);
            // Each checkpoint adds 10 to the saved coin total, the score and this run's counter,
            // and the checkpoint object is destroyed.
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 10);
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 10);
            PlayerPrefs.SetInt("CoinsCollected", PlayerPrefs.GetInt("CoinsCollected") + 10);

            CoinsCollected.text = PlayerPrefs.GetInt("CoinsCollected").ToString();
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "ReduceSpeed")
        {
            Wheels[0].GetComponent<Animator>().enabled = true;
            Wheels[1].GetComponent<Animator>().enabled = true;
            Wheels[2].GetComponent<Animator>().enabled = true;
            Wheels[0].GetComponent<Animator>().Play("WheelUp");


            Wheels[1].GetComponent<Animator>().Play("WheelUp");


            Wheels[2].GetComponent<Animator>().Play("WheelUp");


            // Leaving the zone raises the speed cap to 800, sets the brake force back to 1 and
            // starts the takeoff pitch increase.
            gameObject.GetComponent<FlightSystem>().SpeedMax = 800;
            GameObject.Find("CF2-Canvas").GetComponent<GamePlay>().BreakForce = 1f;

            isTakeoff = true;
            Invoke("enableCollider", 2);

            Debug.Log("Reduce Speed Exit");

        }
    }
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Runway")
        {

            InstructionText.GetComponent<Text>().enabled = true;
            InstructionText.text = "Reduce your speed to zero.";
            Invoke("hide_InstructionText", 5);
            // Stops the aircraft from tipping over on the runway while it slows down for Landed.
            gameObject.GetComponent<Rigidbody>().freezeRotation = true;
            isLanded = true;
        }

        if (col.gameObject.tag == "Scene")
        {
            // Hitting scenery ends the run: damage effect on, landing check cleared, and the
            // player object deactivated.
            gameObject.GetComponent<DamageManager>().Dead();
            gameObject.GetComponent<DamageManager>().Effect.SetActive(true);
            isLanded = false;
            gameObject.SetActive(false);
        }
    }

    void enableCollider()
    {
        gameObject.GetComponent<CapsuleCollider>().enabled = false;
        gameObject.GetComponent<BoxCollider>().enabled = true;
    }



}
