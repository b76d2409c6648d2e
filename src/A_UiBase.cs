/*
 * Base for GUI components, scaling sizes authored for 1920x1080 to the actual screen.
 */
using UnityEngine;

public class A_UiBase : MonoBehaviour {

	protected const float DEFAULT_WIDTH = 1920f;
	protected const float DEFAULT_HEIGHT = 1080f;

	protected Rect ScreenBackgroundRect(
		bool bIsPretty = false
	){
		float initX = 0;
		if(bIsPretty){
			// The 16:9 width comes from the height scale; centred, a 1280x1080 screen gets width
			// 1920 starting at x -320.
			initX = (Screen.width - Y(DEFAULT_WIDTH))/2f;
		}
		return new Rect(initX,0,Y(DEFAULT_WIDTH),Screen.height);
	}

	protected bool IsEscapeButtonPressed(){
		return DRABERIX_InputManager.IsEscapeButtonPressed();
	}

	public float X(
		float x_for_defaultWidth,
		bool bKeepAspectRatio = false
	){
		// This scales by the height ratio, matching Y.
		if(bKeepAspectRatio){
			return Y(x_for_defaultWidth);
		}
		return x_for_defaultWidth * Screen.width / DEFAULT_WIDTH;
	}
	
	public float Y(
		float y_for_defaultHeight
	){
		return y_for_defaultHeight * Screen.height / DEFAULT_HEIGHT;
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
