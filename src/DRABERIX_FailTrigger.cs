/*
 * Reports a miss to the game manager when the ball enters this trigger; a half-way trigger only
 * does so while the ball moves toward negative z.
 */
using UnityEngine;

public class DRABERIX_FailTrigger : MonoBehaviour {

	private DRABERIX_GameManager gm;
	private DRABERIX_Ball ball;

	public bool bIsHalfWayTrigger;
	
	void Start () {
		gm = FindObjectOfType(typeof(DRABERIX_GameManager)) as DRABERIX_GameManager;
		ball = FindObjectOfType(typeof(DRABERIX_Ball)) as DRABERIX_Ball;
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.gameObject.name == ball.name){
			if(bIsHalfWayTrigger){
				if(other.rigidbody.velocity.z >= 0){
					return;
				}
			}
			gm.ReportFail();
		}
	}
	
	void Update () {
	
	}
}
