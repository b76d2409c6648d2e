/*
 * Calls ReportSuccess whenever an object with the ball's name enters this trigger.
 */
using UnityEngine;

public class DRABERIX_SuccessTrigger : MonoBehaviour {

    private DRABERIX_GameManager gm;
    private DRABERIX_Ball ball;

	void Start () {
        gm = FindObjectOfType(typeof(DRABERIX_GameManager)) as DRABERIX_GameManager;
        ball = FindObjectOfType(typeof(DRABERIX_Ball)) as DRABERIX_Ball;
	}

    void OnTriggerEnter( Collider other )
    {
        if (other.gameObject.name == ball.name)
        {
            gm.ReportSuccess();
        }
    }

    void Update () {
	
	}
}
