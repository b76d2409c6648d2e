/*
 * Sways the camera's yaw back and forth, about ±2.5 degrees every 15.7 seconds.
 */
using UnityEngine;

public class DRABERIX_IntroCam : MonoBehaviour
{

	void Start () {
	
	}

    void Update()
    {
        float fDelta = Mathf.Sin(Time.time * 0.4f) * Time.deltaTime;
        transform.Rotate(0f, fDelta, 0f);
    }
}
