using UnityEngine;

/// <summary>
/// Brakes the flying jet: while it is faster than its FlightSystem.SpeedMax, each frame takes
/// BreakForce off its speed, never below the cap. PlayerScript sets BreakForce for the runway zones.
/// </summary>
public class GamePlay : MonoBehaviour {

    public float BreakForce = 1;

    void Update () {
        foreach (GameObject jet in GetComponent<GameStates>().Player)
        {
            FlightSystem flight = jet.GetComponent<FlightSystem>();
            if (jet.activeSelf && flight.Speed > flight.SpeedMax)
            {
                flight.Speed = Mathf.Max(flight.Speed - BreakForce, flight.SpeedMax);
            }
        }
    }
}
