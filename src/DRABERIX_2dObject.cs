using UnityEngine;

public class DRABERIX_2dObject : MonoBehaviour {

	public bool bTurnToCamera;

	public DRABERIX_Camera draberixCam;
	
	void Start () {
	
	}

	/// <summary>
	/// With the flag set the object takes the camera's rotation, so a flat sprite faces it.
	/// </summary>
	protected void HandleTurningToCamera(){
		if(bTurnToCamera){
			transform.rotation = draberixCam.transform.rotation;
		}
	}
	
	void Update () {
		HandleTurningToCamera();
	}
}
