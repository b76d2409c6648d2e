/*
 * Holds its camera at a fixed offset from the ball every frame; the game manager turns that camera
 * on and off.
 */
using UnityEngine;

public class DRABERIX_BallCamera : MonoBehaviour {

	public Vector3 vDistanceFromBall;

	private DRABERIX_Ball ball;

	void Start () {
		ball = FindObjectOfType(typeof(DRABERIX_Ball)) as DRABERIX_Ball;
	}

	public void Enable(){
		camera.enabled = true;
	}
	
	public void Disable(){
		camera.enabled = false;
	}
	
	void Update () {
		transform.position = ball.transform.position + vDistanceFromBall;
	}
}
