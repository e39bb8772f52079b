using UnityEngine;

public class scrMovingLight : MonoBehaviour
{
	
	public GameObject objLight;
	private GameObject objLevelController;
	private scrLevelController lnkLevelController;
	
	public Material mtrControllableLight;
	
	[HideInInspector]
	public float fltLightIntensity;
	private Vector3 trmSource;
	private Vector3 trmTarget;
	private Vector3 trmCircleCenter;
	public float fltMoveXRadius;//	radius in case if bool is true, X distnace to move in the other case
	public float fltMoveYDirection;//	 Y distance to move
	public float fltSpeed;		//	Speed per fixed update
	private float fltCircleParameter;
	
	public bool bolCircularMove;
	private bool bolMoveDirection;
	
	
	public Texture2D[] texStatus = new Texture2D[3]; //	these are button hints
	
	
	/// <summary>
	/// Also used for lamps that are not controllable, which start fully lit.
	/// </summary>
	private float fltLightRange = 2.25f; 	// controllable light is expanding from 1x1x1 to fltLightRange times
											// spot angle doesn't change, so this is a magic number
	public bool bolControllable = true;
	
	void Awake (){
		
		objLevelController = GameObject.FindGameObjectWithTag("tagController");
		lnkLevelController = objLevelController.GetComponent<scrLevelController>();
		// unaccepted negative speed correction
		if(fltSpeed <0)	{
			// A negative step would make MoveTowards move away from its target.
			fltSpeed = -fltSpeed;
		}
		
		trmSource = transform.position;
		trmTarget = trmSource;
		// Zero counts as positive here.
		if(bolCircularMove) { // in circular mode only the sign of the Y value is used, as the direction of rotation
			if(fltMoveYDirection <0){
				fltMoveYDirection = -1.0f;
			} else {
				fltMoveYDirection = 1.0f;
			}
			// trmTarget stays at the start position, so the centre drift in FixedUpdate never
			// moves the centre.
			trmCircleCenter = transform.position;
		} else {
			trmTarget.x += fltMoveXRadius;
			trmTarget.y += fltMoveYDirection;
		}
		
		// initializing values
		if (bolControllable) {
			fltLightIntensity = 0.0f;
			// texStatus needs three entries: 0 off, 1 on, 2 not controllable.
			renderer.material.mainTexture = texStatus[0];
			objLight.renderer.material = mtrControllableLight;
		} else {
			fltLightIntensity = 1.0f;
			objLight.transform.localScale = new Vector3(fltLightRange, 1.0f, fltLightRange);
			renderer.material.mainTexture = texStatus[2];
		}
	}
	
	void Update ()
	{
		// testing of touching the screen if smartphone
		if(SystemInfo.deviceType == DeviceType.Handheld && Input.touchCount > 0) {
			for(int intIndex = 0; intIndex < Input.touchCount; intIndex++){
				Touch t = Input.GetTouch(intIndex);
				if (t.phase == TouchPhase.Began) {
				// Each began touch on the lamp toggles it, so two in one frame cancel out.
				if(Interact(t.position.x, t.position.y)){
						ChangeLamp();
						}
				}
			}			
		}
		//	checking of mouse click if a player has PC
		if(SystemInfo.deviceType == DeviceType.Desktop && Input.GetMouseButtonDown(0)) {
			// Only handheld and desktop devices get input.
			if(this.Interact(Input.mousePosition.x, Input.mousePosition.y)){
				this.ChangeLamp();
			}
		}
	}
	
	void FixedUpdate (){
		if (bolCircularMove) {
			// At parameter 0 this point is the start; the real centre lies one radius to the
			// right. Example: start (0,0), radius 2, parameter -π/2 gives (2,2).
			Vector3 trmNextPosition = new Vector3(trmCircleCenter.x - fltMoveXRadius*Mathf.Cos(fltCircleParameter)+fltMoveXRadius,
											trmCircleCenter.y - fltMoveXRadius*Mathf.Sin(fltCircleParameter),
											0.0f);
			transform.position = Vector3.MoveTowards(transform.position, trmNextPosition, fltSpeed*10);
			// Advances by fltSpeed radians per fixed step, signed by the direction.
			fltCircleParameter -= fltSpeed*fltMoveYDirection;
			trmCircleCenter += (trmTarget - trmCircleCenter)*fltSpeed;
		} else {
			if (bolMoveDirection) {
				transform.position = Vector3.MoveTowards(transform.position, trmTarget, fltSpeed);
				// 0.1 tolerance ends each leg; the first leg heads to trmSource, which it already
				// meets, so it turns at once.
				if(Vector3.Distance(transform.position, trmTarget) < 0.1f) {
					bolMoveDirection = !bolMoveDirection;
				}
			} else {
				transform.position = Vector3.MoveTowards(transform.position, trmSource, fltSpeed);
				if(Vector3.Distance(transform.position, trmSource) < 0.1f) {
					bolMoveDirection = !bolMoveDirection;
				}
			}
		}
	}
	
	private void ChangeLamp(){
		// in case for the lamp is controllable;
		//changing buttoh texture and light intensity
		
		if(bolControllable){
			// Exact compare holds because only 0 and 1 are ever assigned.
			if(fltLightIntensity == 1.0f) {
				fltLightIntensity = 0.0f;
				objLight.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				renderer.material.mainTexture = texStatus[0];
			} else {
				fltLightIntensity = 1.0f;
				objLight.transform.localScale = new Vector3(fltLightRange, 1.0f, fltLightRange);
				renderer.material.mainTexture = texStatus[1];
			}
			//	audio
			if (lnkLevelController.bolSettingsSound)
				audio.Play();
		}
	}
	
	private bool Interact (float fltInputCoordinateX, float fltInputCoordinateY){
		//	raycasting from mouse or touch coordiantes
		Ray ray = Camera.main.ScreenPointToRay(new Vector3 (fltInputCoordinateX, fltInputCoordinateY, 0));
		RaycastHit hit ;
		if (Physics.Raycast(ray,out hit)){
			// Only the nearest hit counts; a collider in front of the lamp blocks it.
			if(hit.transform.gameObject == gameObject){
				return true;
			}
		}
		return false;
	}
}
