using UnityEngine;

public class DRABERIX_2dObject : MonoBehaviour {

	public bool bTurnToCamera;

	public DRABERIX_Camera draberixCam;
	
	void Start () {
	
	}

	/// <summary>
	/// The flag is read here but has no effect yet.
	/// </summary>
	protected void HandleTurningToCamera(){
		if(bTurnToCamera){
		}
	}
	
	void Update () {
	
	}
}
