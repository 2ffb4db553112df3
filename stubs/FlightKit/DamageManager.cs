// Replacement for the flight kit's DamageManager on the player jet, written from PlayerScript's calls.
using UnityEngine;

/// <summary>
/// Holds the crash effect that PlayerScript shows; Dead stops the jet's flight.
/// </summary>
public class DamageManager : MonoBehaviour {

    public GameObject Effect;

    public void Dead()
    {
        GetComponent<FlightSystem>().enabled = false;
    }
}
