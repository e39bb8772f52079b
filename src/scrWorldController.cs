/*
 * Shifts this object 40 units along its own Y axis per current world, taken from the tagged level
 * controller at start.
 */
using UnityEngine;

public class scrWorldController : MonoBehaviour
{
	
	private GameObject objLevelController;
	private scrLevelController lnkLevelController;

	void Start ()
	{
		objLevelController = GameObject.FindGameObjectWithTag("tagController");
		lnkLevelController = objLevelController.GetComponent<scrLevelController>();
		
		// Example: world 2 gives an 80-unit shift, and world 0 leaves the object where it is.
		transform.Translate(0.0f, 40.0f * lnkLevelController.intCurrentWorld , 0.0f);
	}
}
