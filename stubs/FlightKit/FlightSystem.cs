// Replacement for the flight kit's FlightSystem on the player jet, written from PlayerScript's calls:
// the jet speeds up toward SpeedMax and flies forward, nose up by pitch degrees.
using UnityEngine;

/// <summary>
/// Flies its object forward at Speed units a second, nose up by pitch degrees. Speed grows toward
/// SpeedMax and never passes it by itself; something else must brake a jet that is over it.
/// </summary>
public class FlightSystem : MonoBehaviour {

    public float Speed;
    public float SpeedMax = 20;
    public float pitch;

    /// <summary>
    /// Units a second gained each second while under SpeedMax.
    /// </summary>
    const float Acceleration = 20;

    void Update () {
        if (Speed < SpeedMax)
        {
            Speed = Mathf.Min(Speed + Acceleration * Time.deltaTime, SpeedMax);
        }
        Vector3 heading = Quaternion.AngleAxis(-pitch, Vector3.right) * Vector3.forward;
        transform.position = transform.position + heading * (Speed * Time.deltaTime);
    }
}
