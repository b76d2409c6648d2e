// The game on a phone, played with one finger, and its touch menu.
using UnityEngine;
using Xunit;

public class TouchTests : Play {

	/// <summary>
	/// The base constructor sets this platform before it loads the scene.
	/// </summary>
	public TouchTests() : base(RuntimePlatform.Android){
	}

	[Fact]
	public void AHeldFingerSetsTheHeightLiftingKicksAndTheEdgesSteer(){
		Run("touch 960 540", "lift");
		Assert.Equal(DRABERIX_GameManager.State.BEFORE_KICK, gm.state);
		Assert.Contains("HOLD YOUR FINGER TO SET HEIGHT", Drawn);
		// A half-second hold gives 0.125, a rise of 0.25 per second, and lifting the finger kicks.
		Run("touch 960 540", "wait 0.5", "lift", "wait 1.1");
		Assert.Equal(0.125f, gm.fKickHeight, 3);
		Assert.Equal(DRABERIX_GameManager.State.BALL_KICKED, gm.state);
		float fSpeedX = gm.ball.rigidbody.velocity.x;
		// A touch near the left edge cuts the sideways speed by over 0.4 in 0.2 s.
		Run("touch 100 540", "wait 0.2");
		Assert.True(gm.ball.rigidbody.velocity.x < fSpeedX - 0.4f);
		Run("lift", "touch 1820 540", "wait 0.2", "lift", "wait 3");
		Assert.Equal(DRABERIX_GameManager.State.SHOWING_RESULT, gm.state);
		Run("touch 960 540", "lift");
		Assert.Equal(DRABERIX_GameManager.State.BEFORE_KICK, gm.state);
	}

	[Fact]
	public void TheTitleMenuAndTheMusicSwitchAnswerTouchesWithoutStartingPlay(){
		Assert.Contains("Version 1.0.1", Drawn);
		Run("touch 1600 60", "lift");
		Assert.Contains("contact@studio.example", Drawn);
		// Clears earlier output so the next check sees only these two touches.
		Printed();
		Run("touch 960 580", "lift", "touch 960 680", "lift");
		Assert.Equal("open: http://studio.example\nopen: mailto:contact@studio.example\n", Printed());
		Run("touch 960 900", "lift", "touch 1540 940", "lift");
		Assert.Equal(A_Language.L.TURKISH, A_Language.language);
		Run("touch 1600 190", "lift");
		Assert.Contains("PROGRAMMING & ART", Drawn);
		// This touch closes the credits without starting play.
		Run("touch 960 540", "lift");
		Assert.Equal(DRABERIX_GameManager.State.INTRO, gm.state);
		// The music switch turns the music off and leaves the state at BEFORE_KICK.
		Run("touch 960 540", "lift", "touch 65 50", "wait 0.2", "lift");
		Assert.False(gm.audioManager.music.enabled);
		Assert.Equal(DRABERIX_GameManager.State.BEFORE_KICK, gm.state);
	}

	[Fact]
	public void OnIPhoneTheBackButtonReturnsToTheTitle(){
		// Restart reloads the scene so the new platform takes effect.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Restart();
		Run("touch 960 540", "lift");
		Assert.Contains("texture note_on", Drawn);
		// On iPhone this touch goes back to the title and leaves the music on.
		Run("touch 65 50", "lift");
		Assert.Equal(DRABERIX_GameManager.State.INTRO, gm.state);
		Assert.True(gm.audioManager.music.enabled);
	}
}
