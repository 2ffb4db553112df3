/*
 * Each frame, casts a sphere of Radius along the local up axis up to distance. It draws a line to
 * the hit and logs the distance when the hit is tagged Player.
 */
using UnityEngine;

public class RaycastSphere : MonoBehaviour {

    public float Radius;
    public float distance;
    
	
	void Update () {

        RaycastHit hit;

		if(Physics.SphereCast(transform.position,Radius,transform.up,out hit,distance))
        {
            Debug.DrawLine(transform.position, hit.point,Color.red);
            
            if(hit.collider.gameObject.tag == "Player")
            {
                Debug.Log(hit.distance);
            }
        }

        

	}
}
