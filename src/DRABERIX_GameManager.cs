/*
 * Runs a penalty kick as a state machine: INTRO, BEFORE_KICK while the ball bounces between two
 * limits, HEIGHT_ADJUSTMENT, an optional KICKCAM_MOVEMENT blend, BALL_KICKED while the ball flies,
 * then SHOWING_RESULT until a key is pressed. Input methods such as Kick and ChangeHeight ignore
 * calls made in the wrong state. Goals and misses add to playerScore or keeperScore, and reaching
 * 10 ends the match.
 */
using UnityEngine;

public class DRABERIX_GameManager : MonoBehaviour {

	public enum State{
		INTRO,
		BEFORE_KICK,
		HEIGHT_ADJUSTMENT,
		KICKCAM_MOVEMENT,
		BALL_KICKED,
		SHOWING_RESULT,
	}

	public enum SuccessState{
		NONE,
		GOAL,
		FAIL,
		WIN,
		LOSE,
	}

	public DRABERIX_Ball ball;
	private DRABERIX_Player player;
	private DRABERIX_Keeper keeper;
	private bool bIsIncreasingHeight = true;
	public float fKickHeightIncSpeed = 4;
	private DRABERIX_Camera cam;
	public DRABERIX_HUD hud;

	public DRABERIX_AudioManager audioManager;

	public LineRenderer lrXZ;
	public LineRenderer lrHeight;
	public LineRenderer lrShadow;

	private Vector3 vKickVector;
	public float fKickHeight;
	public Transform ballLimitLeftBeforeKick;
	public Transform ballLimitRightBeforeKick;

	private string sVersion = "Version 1.0.1";

	public int playerScore;
	public int keeperScore;

	public bool bIsBallCamEnabled = true;
	public DRABERIX_BallCamera ballCamera;

	public Camera keeperCamera;
	public Camera introCamera;

	public string GetVersion(){
		return sVersion;
	}

	public void SwitchBallCam(){
		bIsBallCamEnabled = !bIsBallCamEnabled;
		// Turning the ball camera off hides it at once; turning it on takes effect at the next
		// kick.
		if(!bIsBallCamEnabled){
			ballCamera.Disable();
		}
	}

	public State state;
	public void SetState(
		State newState
	){
		state = newState;
	}

	public SuccessState successState;

	public void StartStateHeightAdjustment(){

		if(state != State.BEFORE_KICK){
			return;
		}

		// The ball is frozen while the player picks a height and resumes at the kick.
		ball.Pause();
		lrHeight.gameObject.SetActive(true);
		lrXZ.gameObject.SetActive(false);
		lrShadow.gameObject.SetActive(true);
		
		SetState(State.HEIGHT_ADJUSTMENT);
	}

	public void AddLeftForce(){
		
		// Steering works in flight and also after the result; the key sound plays only during
		// flight.
		if(state != State.BALL_KICKED && state != State.SHOWING_RESULT){
			return;
		}

		ball.EnableLeftForce();
		if(state == State.BALL_KICKED){
			audioManager.PlayMovementKey(false);
		}
	}

	public void AddRightForce(){

		if(state != State.BALL_KICKED && state != State.SHOWING_RESULT){
			return;
		}

		ball.EnableRightForce();
		if(state == State.BALL_KICKED){
			audioManager.PlayMovementKey(true);
		}
	}

	public void FinishPreKickCamMovement(){
		StartStateBallKicked();
	}

	private void StartStateBallKicked(){
		
		ball.Resume();
		
		// The limits are removed so the kicked ball can pass them instead of being pushed back.
		ballLimitLeftBeforeKick.gameObject.SetActive(false);
		ballLimitRightBeforeKick.gameObject.SetActive(false);

		ball.Kick(vKickVector);

		lrHeight.gameObject.SetActive(false);
		lrXZ.gameObject.SetActive(false);
		lrShadow.gameObject.SetActive(false);

		// A ball that produces no result within 7 seconds counts as a miss; ReportFail and
		// ReportSuccess cancel this timer.
		Invoke("ReportFail",7f);
		Invoke("WarnKeeper",0.4f);

		if(bIsBallCamEnabled){
			ballCamera.Enable();
		}

		audioManager.PlayerKick();

		SetState(State.BALL_KICKED);
	}

	void WarnKeeper(){
		keeper.Warn();
	}

	public void StartStateBeforeKick(){

		vKickVector.y = 0.01f;
		fKickHeight = 0;

		ball.Reset();
		ball.rigidbody.angularVelocity = new Vector3(0,0,0);

		ballLimitLeftBeforeKick.gameObject.SetActive(true);
		ballLimitRightBeforeKick.gameObject.SetActive(true);

		lrHeight.gameObject.SetActive(false);
		lrXZ.gameObject.SetActive(true);

		SetState(State.BEFORE_KICK);
	}

	public void ChangeHeight(){

		if(state != State.HEIGHT_ADJUSTMENT){
			return;
		}

		// Height rises and falls at fKickHeightIncSpeed per second between 0 and just over 0.35;
		// at speed 4 one climb takes about 0.09 s.
		if(bIsIncreasingHeight){
			fKickHeight += Time.deltaTime * fKickHeightIncSpeed;
			if(fKickHeight > 0.35f){
				bIsIncreasingHeight = false;
			}
		}
		else{
			fKickHeight -= Time.deltaTime * fKickHeightIncSpeed;
			if(fKickHeight <= 0){
				bIsIncreasingHeight = true;
				fKickHeight = 0;
			}
		}
	}

	public void ReportFail(){

		// The guard stops a second report, such as the timeout after a trigger, from scoring
		// twice.
		if(state == State.SHOWING_RESULT){
			return;
		}

		keeperScore++;
		CancelInvoke("ReportFail");
		// The tenth miss ends the match: music stops and the keeper camera shows the loss.
		if(keeperScore >= 10){
			audioManager.GameOver();
			ballCamera.Disable();
			keeperCamera.enabled = true;
			successState = SuccessState.LOSE;
		}
		else{
			successState = SuccessState.FAIL;
		}
		SetState(State.SHOWING_RESULT);

	}

	public void ReportSuccess(){
		if(state == State.SHOWING_RESULT){
			return;
		}
		keeper.MakeSad();
		playerScore++;
		CancelInvoke("ReportFail");

		if(playerScore >= 10){
			successState = SuccessState.WIN;
			ballCamera.Disable();
			introCamera.gameObject.SetActive(true);
			audioManager.Win();
		}
		else{
			successState = SuccessState.GOAL;
			audioManager.Goal();
		}
		SetState(State.SHOWING_RESULT);
	}

	public void Reset(
		bool bDontResetAudio = false
	){
		playerScore = 0;
		keeperScore = 0;
		if(!bDontResetAudio){
			audioManager.Reset();
		}
		SoftReset();
	}

	public void SoftReset(){
		successState = SuccessState.NONE;
		keeper.Reset();
		keeperCamera.enabled = false;
		introCamera.gameObject.SetActive(false);
		cam.Reset();
		ballCamera.Disable();
		StartStateBeforeKick();
		bIsIncreasingHeight = true;
		lrShadow.gameObject.SetActive(false);
	}
	
	void Start () {
		Screen.showCursor = false;
		ball = FindObjectOfType(typeof(DRABERIX_Ball)) as DRABERIX_Ball;
		player = FindObjectOfType(typeof(DRABERIX_Player)) as DRABERIX_Player;
		keeper = FindObjectOfType(typeof(DRABERIX_Keeper)) as DRABERIX_Keeper;
		vKickVector = new Vector3();
		ballCamera = FindObjectOfType(typeof(DRABERIX_BallCamera)) as DRABERIX_BallCamera;
		cam = FindObjectOfType(typeof(DRABERIX_Camera)) as DRABERIX_Camera;
		hud = FindObjectOfType(typeof(DRABERIX_HUD)) as DRABERIX_HUD;
		SetState(State.INTRO);
	}

	void UpdateKickVector(){
		Vector3 vPlayerToBall = ball.transform.position - player.transform.position;
		vKickVector.x = vPlayerToBall.x;
		vKickVector.y = fKickHeight;
		vKickVector.z = vPlayerToBall.z;
	}

	public void EndIntroAndStartGame(){
		introCamera.gameObject.SetActive(false);
		Reset(true);
	}

	public void AnyKeyPressed(){

		// An open credits or support screen consumes the key before it reaches the game.
		if(hud.CloseCredits()){
			return;
		}
		if(hud.CloseSupportScreen()){
			return;
		}

		// based on  result from end of game
		if(state == State.SHOWING_RESULT){
			// After a win or loss the scores are cleared; after a single goal or miss only the
			// kick is reset.
			if(successState == SuccessState.WIN || successState == SuccessState.LOSE){
				Reset();
			}
			else{
				SoftReset();
			}
		}

		if(state == State.INTRO){
			EndIntroAndStartGame();
		}
	}

	public bool IsMobile(){
		return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
	}

	public bool IsEditor(){
		return Application.isEditor;
	}
	
	void Update () {

		if(DRABERIX_InputManager.IsEscapeButtonPressed()){
			// Escape first closes overlays; only when the HUD allows it does it quit from the
			// intro or reload scene 0 during play.
			if(!hud.IsAllowedToQuit()){
				hud.CloseSupportScreen();
				hud.CloseCredits();
				return;
			}
			if(state == State.INTRO){
				Application.Quit();
			}
			else{
				Application.LoadLevel(0);
			}
		}
		if(state == State.KICKCAM_MOVEMENT){
			cam.MoveToBallCam(Time.deltaTime);
		}
		UpdateKickVector();

		lrXZ.SetPosition(1,vKickVector);

		// The height line is drawn 100 times longer, and its copy with y zeroed is the shadow on
		// the ground.
		Vector3 v3h = vKickVector * 100;
		lrHeight.SetPosition(1,v3h);
		v3h.y = 0;
		lrShadow.SetPosition(1,v3h);
	}

	void FixedUpdate(){
		// The keeper moves only in these two states, so it stands still during height choice, the
		// camera blend and results.
		if(state == State.BEFORE_KICK || state == State.BALL_KICKED){
			keeper.Tick(Time.fixedDeltaTime);
		}
	}

	public void Kick(
	){
		// With the ball camera on, the kick waits for DRABERIX_Camera to finish its blend and call
		// FinishPreKickCamMovement.
		if(state == State.HEIGHT_ADJUSTMENT){
			if(bIsBallCamEnabled){
				SetState(State.KICKCAM_MOVEMENT);
			}
			else{
				StartStateBallKicked();
			}
		}
	}
}
