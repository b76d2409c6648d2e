// One test for each thing the game offers, through the example's scene and the real scripts.
using UnityEngine;
using Xunit;

public class JobTests : Play {

	[Fact]
	public void LanguageSwitchAnswersInTheCurrentLanguageAndIsStoredByName(){
		// Starts from English so the first switch goes to Turkish.
		A_Language.SetLanguage(A_Language.L.ENGLISH);
		A_Dizgi dzg = default(A_Dizgi);
		dzg.Set("GOAL!", "GOL!");
		A_Language.SwitchLanguage();
		Assert.Equal("GOL!", dzg.s);
		Assert.Equal("TURKISH", PlayerPrefs.GetString("Language", ""));
		A_Language.SwitchLanguage();
		Assert.Equal("GOAL!", dzg.s);
		Assert.Equal("ENGLISH", PlayerPrefs.GetString("Language", ""));
	}

	[Fact]
	public void OpensOnTheTitleWithTheIntroCameraSwinging(){
		Quaternion before = Find<DRABERIX_IntroCam>().transform.rotation;
		Run("wait 1");
		Assert.Equal(DRABERIX_GameManager.State.INTRO, gm.state);
		Assert.NotEqual(before.y, Find<DRABERIX_IntroCam>().transform.rotation.y);
		Assert.Contains("BE THE BALL", Drawn);
		Assert.Contains("F1: Ball camera ON \nF2: Music ON ", Drawn);
		Assert.Contains("F3: Credits\nF5:  Eng/Tr", Drawn);
	}

	[Fact]
	public void AnyKeyStartsAMatchWithTheBallSwayingAndTheKeeperSweeping(){
		Run("tap Return");
		Assert.Equal(DRABERIX_GameManager.State.BEFORE_KICK, gm.state);
		// Nineteen characters are the two score labels, both "0", drawn first.
		Assert.Equal("label \"0\"\nlabel \"0\"", Drawn.Substring(0, 19));
		float fMin = 0, fMax = 0, fKeeperMin = 99, fKeeperMax = -99;
		for(int i = 0; i < 300; i++){
			Run("wait 0.02");
			// Clamping with the ball as the upper bound keeps the running minimum; the keeper
			// lines do the same, and the Clamp calls with the value as the lower bound keep the
			// maximum.
			fMin = Mathf.Clamp(fMin, -9, ball.position.x);
			fMax = Mathf.Clamp(fMax, ball.position.x, 9);
			float x = Find<DRABERIX_Keeper>().transform.position.x;
			fKeeperMin = Mathf.Clamp(fKeeperMin, -9, x);
			fKeeperMax = Mathf.Clamp(fKeeperMax, x, 9);
		}
		// 300 steps of 0.02 give 6 s of sway; ±1.39 is the limit face at 1.5 less the ball's half
		// size 0.11.
		Assert.Equal(-1.39f, fMin, 2);
		Assert.Equal(1.39f, fMax, 2);
		Assert.True(fKeeperMax - fKeeperMin > 1);
	}

	[Fact]
	public void SpaceSetsTheHeightAndReleaseKicksAlongThePlayerToBallLine(){
		Run("tap Return", "press Space");
		Vector3 vAt = ball.position;
		Run("wait 0.5");
		Assert.Equal(vAt.x, ball.position.x);
		// 0.5 s of holding at 0.25 per second.
		Assert.Equal(0.125f, gm.fKickHeight, 3);
		Run("release Space");
		Assert.Equal(12.5f, gm.lrHeight.positions[1].y, 3);
		Assert.Equal(1f, gm.lrXZ.positions[1].z, 3);
		Run("wait 0.5");
		Assert.Equal(DRABERIX_GameManager.State.KICKCAM_MOVEMENT, gm.state);
		Vector3 vCam = Find<DRABERIX_Camera>().transform.position;
		// Partway through fMovementTime 1, the main camera is between its start at z -4 and -1.5.
		Assert.True(vCam.z > -4 && vCam.z < -1.5f);
		// 1.02 s after the release, just past the camera's fMovementTime of 1.
		Run("wait 0.52");
		Assert.Equal(DRABERIX_GameManager.State.BALL_KICKED, gm.state);
		// With the ball at x 0 the direction (0, 0.125, 1) has length 1.0078, so the speed 8
		// splits into y 0.992 and z 7.938.
		Vector3 vExpected = new Vector3(vAt.x, 0.125f, 1).normalized * 8;
		Assert.Equal(vExpected.x, gm.ball.rigidbody.velocity.x, 3);
		Assert.Equal(vExpected.y, gm.ball.rigidbody.velocity.y, 3);
		Assert.Equal(vExpected.z, gm.ball.rigidbody.velocity.z, 3);
		Assert.Contains("audio: kick", Printed());
	}

	[Fact]
	public void ADSteerTheBallInFlightWithSoundAndLitKeys(){
		// F1 first turns the ball camera off, as F1SwitchesTheBallCamera shows.
		Run("tap F1", "tap Return", "press Space", "release Space", "press A", "wait 0.2");
		float fSpeedX = gm.ball.rigidbody.velocity.x;
		Assert.True(fSpeedX < -0.4f);
		// The lit key is drawn in hud.red as set in the scene.
		Assert.Contains("button \"A\" RGBA(1.000, 0.100, 0.100, 1.000)", Drawn);
		Assert.Contains("audio: move_left", Printed());
		Run("release A", "press RightArrow", "wait 0.2");
		Assert.True(gm.ball.rigidbody.velocity.x > fSpeedX + 0.4f);
		Assert.Contains("button \"D\" RGBA(1.000, 0.100, 0.100, 1.000)", Drawn);
		Assert.Contains("audio: move_right", Printed());
		Run("release RightArrow");
	}

	[Fact]
	public void TheKeeperTracksHighBallsWithItsHeadAndBlocksLowOnes(){
		DRABERIX_Keeper keeper = Find<DRABERIX_Keeper>();
		// Held 0.76 s, the height reaches 0.19 for a high shot.
		Run("tap F1", "tap Return", "press Space", "wait 0.76", "release Space", "wait 1.3");
		Assert.InRange(keeper.head.position.x - ball.position.x, -0.2f, 0.2f);
		Run("wait 1", "tap Return");
		LowShot();
		// Blocked low shots come back towards the player.
		Assert.True(gm.ball.rigidbody.velocity.z < 0);
		Assert.Equal(DRABERIX_GameManager.SuccessState.FAIL, gm.successState);
	}

	[Fact]
	public void TheGoalScoresAndAMissIsOutThenAnyKeySetsUpTheNextShot(){
		Run("tap Return");
		HighShot();
		Assert.Equal(1, gm.playerScore);
		Assert.Equal("keeper_sad", Find<DRABERIX_Keeper>().spriteRenderer.sprite.name);
		Assert.Contains("audio: goal", Printed());
		Assert.Contains("GOAL!", Drawn);
		Run("tap Return");
		Assert.Equal(DRABERIX_GameManager.State.BEFORE_KICK, gm.state);
		Assert.Equal("keeper_happy", Find<DRABERIX_Keeper>().spriteRenderer.sprite.name);
		WideShot();
		Assert.Equal(1, gm.keeperScore);
		Assert.Contains("OUT", Drawn);
	}

	[Fact]
	public void TenGoalsWinTenMissesLoseAndAnyKeyStartsANewMatch(){
		Run("tap F1", "tap Return");
		for(int i = 0; i < 10; i++){
			HighShot();
			Run("tap Return");
		}
		// The last tap after the tenth goal has already started a new match.
		Assert.Equal(DRABERIX_GameManager.SuccessState.NONE, gm.successState);
		Assert.Equal(0, gm.playerScore);
		string sPrinted = Printed();
		Assert.Contains("audio: win", sPrinted);
		Assert.Contains("audio: music", sPrinted);
		for(int i = 0; i < 10; i++){
			WideShot();
			// No tap after the tenth miss, so the game over screen stays up.
			if(i < 9){
				Run("tap Return");
			}
		}
		Assert.Contains("GAME OVER!", Drawn);
		Assert.True(gm.keeperCamera.enabled);
		Assert.False(gm.audioManager.music.isPlaying);
		Assert.Contains("audio: game_over", Printed());
	}

	[Fact]
	public void F1SwitchesTheBallCamera(){
		Run("tap F1");
		Assert.False(gm.bIsBallCamEnabled);
		Assert.Contains("F1: Ball camera OFF", Drawn);
		Run("tap Return", "press Space", "release Space");
		Assert.Equal(DRABERIX_GameManager.State.BALL_KICKED, gm.state);
	}

	[Fact]
	public void F2SwitchesTheMusicAndItIsRememberedAcrossRestarts(){
		Run("tap F2");
		Assert.Contains("F2: Music OFF", Drawn);
		Restart();
		Assert.False(gm.audioManager.music.enabled);
		Assert.Contains("F2: Music OFF", Drawn);
	}

	[Fact]
	public void F3OpensAndClosesTheCreditsAndAnyKeyClosesThem(){
		Run("tap F3");
		Assert.Contains("PROGRAMMING & ART", Drawn);
		Run("tap F3");
		Assert.Contains("BE THE BALL", Drawn);
		Run("tap F3", "tap Return");
		Assert.Contains("BE THE BALL", Drawn);
		Assert.Equal(DRABERIX_GameManager.State.INTRO, gm.state);
	}

	[Fact]
	public void F5TurnsEveryTextTurkishAndItIsRememberedAcrossRestarts(){
		Run("tap F5");
		Assert.Contains("F3: Yapımcı", Drawn);
		Restart();
		Run("tap Return");
		Assert.Contains("YüKSEKLİK AYARI İÇİN SPACE'E BASILI TUTUN", Drawn);
	}

	[Fact]
	public void EscapeClosesCreditsQuitsFromTheTitleAndReturnsToItFromPlay(){
		Run("tap Return", "tap Escape");
		Assert.Equal(DRABERIX_GameManager.State.INTRO, gm.state);
		Run("tap F3", "wait 0.2", "tap Escape");
		Assert.Contains("BE THE BALL", Drawn);
		Assert.False(Engine.bQuit);
		// Escape is taken at most once in 0.2 s, so the wait comes first.
		Run("wait 0.2", "tap Escape");
		Assert.True(Engine.bQuit);
	}

	[Fact]
	public void AHitPlaysLouderWithItsImpactAndTheShadowStaysUnderTheBall(){
		Run("tap F1", "tap Return");
		// Printed() empties the output, so later checks see only this shot.
		Printed();
		LowShot();
		Assert.Contains("audio: ball_hit", Printed());
		Vector3 vShadow = gm.ball.shadow.position;
		Assert.Equal(ball.position.x, vShadow.x);
		Assert.Equal(ball.position.z, vShadow.z);
		Assert.Equal(0.001f, vShadow.y);
		Assert.Equal(8f / 14f, gm.audioManager.audio.volume, 3);
		gm.audioManager.audio.Stop();
		gm.audioManager.BallHit(1.9f);
		Assert.DoesNotContain("audio:", Printed());
	}

	[Fact]
	public void TheKeepersSpriteTurnsWithTheMainCameraOnlyWithItsFlagSet(){
		DRABERIX_2dObject sprite = Find<DRABERIX_2dObject>();
		Transform cam = Find<DRABERIX_Camera>().transform;
		Run("tap Return", "press Space", "release Space", "wait 0.5");
		// The camera must have turned for the equality below to mean anything.
		Assert.NotEqual(0f, cam.rotation.x);
		Assert.Equal(cam.rotation, sprite.transform.rotation);
		sprite.bTurnToCamera = false;
		Run("wait 0.3");
		Assert.NotEqual(cam.rotation, sprite.transform.rotation);
	}
}
