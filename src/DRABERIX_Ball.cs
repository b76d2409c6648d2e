/*
 * Controls the ball's rigidbody: resetting it to its start point with an initial impulse, kicking
 * it, pausing and resuming it, and pushing it sideways each physics step while a left or right
 * flag is set. Before the kick it bounces between two limit objects, and other collisions report
 * their impact speed for a hit sound.
 */
using UnityEngine;

public class DRABERIX_Ball : MonoBehaviour {
	
	public float fKickForce;
	public Vector3 vInitForce;
	private Vector3 vInitPos;
	private DRABERIX_GameManager gm;
	public float fExtraForceMagnitude = 5;
	private Vector3 vPrevAngularVelocity;
	private bool bExternalLeft;
	private bool bExternalRight;

	public Transform shadow;

	public void Reset(){
		transform.position = vInitPos;
		rigidbody.velocity = new Vector3(0,0,0);
		bExternalLeft = false;
		bExternalRight = false;
		rigidbody.AddForce(vInitForce,ForceMode.Impulse);
	}

	public void Pause(){
		vPrevAngularVelocity = rigidbody.angularVelocity;
		rigidbody.isKinematic = true;
	}
	
	public void Resume(){
		rigidbody.isKinematic = false;
		rigidbody.angularVelocity = vPrevAngularVelocity;
	}
	
	void Start () {
		gm = FindObjectOfType(typeof(DRABERIX_GameManager)) as DRABERIX_GameManager;
		vInitPos = transform.position;
	}

	void FixedUpdate(){

		if(bExternalLeft) AddExternalForce(Vector3.left);
		if(bExternalRight) AddExternalForce(Vector3.right);

	}

	public void EnableRightForce(){
		bExternalRight = true;
	}
	
	public void ResetRightForce(){
		bExternalRight = false;
	}

	public void EnableLeftForce(){
		bExternalLeft = true;
	}
	
	public void ResetLeftForce(){
		bExternalLeft = false;
	}

	void AddExternalForce(
		Vector3 vDir
	){
		// VelocityChange ignores mass, so speed grows by fExtraForceMagnitude on every fixed step
		// a flag stays set, until ResetLeftForce, ResetRightForce or Reset clears it.
		rigidbody.AddForce(vDir * fExtraForceMagnitude,ForceMode.VelocityChange);
	}

	void UpdateShadow(){

		float fYforShadow = 0.001f;

		Vector3 shadowPos = transform.position;
		// Keeps the shadow just above ground level, directly beneath the ball.
		shadowPos.y = fYforShadow;

		shadow.transform.position = shadowPos;

	}
	
	void Update () {

		UpdateShadow();
	
	}

	void OnCollisionEnter(
		Collision col
	){
		// Limits are matched by collider name; each adds the initial impulse, negated for the left
		// limit.
		if(col.collider.name == gm.ballLimitLeftBeforeKick.name){
			rigidbody.AddForce(-vInitForce,ForceMode.Impulse);
		}
		else if(col.collider.name == gm.ballLimitRightBeforeKick.name){
			rigidbody.AddForce(vInitForce,ForceMode.Impulse);
		}
		else{
			gm.audioManager.BallHit(col.relativeVelocity.magnitude);
		}
	}

	void OnCollisionStay(
		Collision col
	){
	}

	public void Kick(Vector3 vKickVector){
		Vector3 vKickVectorNormalized = vKickVector.normalized;
		// The direction is normalized, so every kick has strength fKickForce however long
		// vKickVector is.
		rigidbody.AddForce(vKickVectorNormalized*fKickForce,ForceMode.Impulse);
	}
}
