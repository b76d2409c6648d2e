/*
 * Has no behaviour: its Start and Update methods are empty.
 */
using UnityEngine;

public class DRABERIX_Player : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
