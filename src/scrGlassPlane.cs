using UnityEngine;

public class scrGlassPlane : MonoBehaviour
{
	
	private GameObject objCollided;
	public float fltRotatingSpeed; // used for rotating of the plane
	
	
	void Awake() {
		if(fltRotatingSpeed != 0.0f){
		// Cap is twice the set speed, e.g. 3 gives 6 rad/s; the huge torque keeps the plane at
		// that cap.
		rigidbody.maxAngularVelocity = fltRotatingSpeed*2.0f;
		} else {
			rigidbody.freezeRotation = true;
		}
	}
	
	void FixedUpdate() {
		if(fltRotatingSpeed != 0.0f){
			rigidbody.AddTorque(0,0,-fltRotatingSpeed*1000000.0f);
		}
	}
	
	void OnCollisionStay(Collision colGlass)
	{
		if(fltRotatingSpeed != 0.0f && colGlass.gameObject.tag == "tagFirefly"){
        // Only a spinning plane pushes fireflies; the impulse follows the plane's turn round the
        // firefly, in the play plane, at the angular speed scaled by 2.5.
        colGlass.gameObject.rigidbody.AddForce(Vector3.Cross(rigidbody.angularVelocity, (colGlass.gameObject.transform.position - transform.position).normalized)*2.5f, ForceMode.Impulse);
		}
	}
}
