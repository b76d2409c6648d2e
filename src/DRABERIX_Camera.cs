/*
 * Saves the main camera's starting position, rotation and field of view in Start and restores them
 * on Reset. During the pre-kick move it blends them toward the ball camera over fMovementTime
 * seconds, then tells the game manager to kick.
 */
using UnityEngine;

public class DRABERIX_Camera : MonoBehaviour {

	private DRABERIX_GameManager gm;
	private Vector3 vInitPos;
	private float fInitFov;
	private Quaternion qInitRot;
	private DRABERIX_BallCamera ballCam;
	public float fMovementTime = 3;
	private float fTimeElapsedSinceMovementBegan;

	void Start () {
		ballCam = FindObjectOfType(typeof(DRABERIX_BallCamera)) as DRABERIX_BallCamera;
		gm = FindObjectOfType(typeof(DRABERIX_GameManager)) as DRABERIX_GameManager;
		vInitPos = transform.position;
		fInitFov = camera.fieldOfView;
		 qInitRot = transform.rotation;
	}

	public void Reset(){
		transform.position = vInitPos;
		transform.rotation = qInitRot;
		camera.fieldOfView = fInitFov;
		fTimeElapsedSinceMovementBegan = 0;
	}

	public void MoveToBallCam(
		float fDeltaTime
	){
		fTimeElapsedSinceMovementBegan += fDeltaTime;
		// With fMovementTime 3, 1.5 s in gives t 0.5, halfway between the start pose and the ball
		// camera.
		float t = Mathf.InverseLerp(0,fMovementTime,fTimeElapsedSinceMovementBegan);
		if(t >= 1){
			gm.FinishPreKickCamMovement();
			return;
		}
		transform.position = Vector3.Lerp(vInitPos,ballCam.transform.position,t);
		transform.rotation = Quaternion.Lerp(qInitRot,ballCam.transform.rotation,t);
		camera.fieldOfView = Mathf.Lerp(fInitFov,ballCam.camera.fieldOfView,t);
	}
	
	void Update () {
	
	}
}
