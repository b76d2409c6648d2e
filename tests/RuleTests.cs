// The rules that play rests on.
using UnityEngine;
using Xunit;

public class RuleTests : Play {

	[Fact]
	public void OnlyTheFirstResultOfAShotCounts(){
		Run("tap Return");
		HighShot();
		// HighShot has already been scored as a goal, so these two later reports must change
		// neither score nor state.
		gm.ReportFail();
		gm.ReportSuccess();
		Assert.Equal(1, gm.playerScore);
		Assert.Equal(0, gm.keeperScore);
		Assert.Equal(DRABERIX_GameManager.SuccessState.GOAL, gm.successState);
	}

	[Fact]
	public void TheHalfwayTriggerCountsOnlyABallComingBack(){
		Run("tap F1", "tap Return", "press Space", "release Space", "wait 0.8");
		// Past z 6 and still BALL_KICKED: going out through the halfway trigger gave no result.
		Assert.True(ball.position.z > 6);
		Assert.Equal(DRABERIX_GameManager.State.BALL_KICKED, gm.state);
		// Sends the ball back toward the kicker; within 0.2 s that crossing scores for the keeper.
		gm.ball.rigidbody.velocity = new Vector3(0, 0, -8);
		Run("wait 0.2");
		Assert.Equal(1, gm.keeperScore);
	}

	[Fact]
	public void SevenSecondsWithNoResultIsOut(){
		Run("tap F1", "tap Return", "press Space", "release Space");
		// With the ball stopped, no trigger can fire, so only the seven-second limit ends the
		// shot.
		gm.ball.rigidbody.velocity = new Vector3(0, 0, 0);
		Run("wait 6.9");
		Assert.Equal(DRABERIX_GameManager.State.BALL_KICKED, gm.state);
		Run("wait 0.2");
		Assert.Equal(DRABERIX_GameManager.SuccessState.FAIL, gm.successState);
	}

	[Fact]
	public void TheHeightTurnsAt035AndAt0(){
		Run("tap Return", "press Space");
		float fMax = 0;
		for(int i = 0; i < 72; i++){
			Run("wait 0.02");
			// Clamping to a lower bound of fMax keeps the largest height seen: fMax 0.2 with
			// height 0.3 gives 0.3, then height 0.1 leaves 0.3.
			fMax = Mathf.Clamp(fMax, gm.fKickHeight, 1);
		}
		Assert.InRange(fMax, 0.35f, 0.36f);
		Assert.True(gm.fKickHeight < fMax);
		Run("wait 1.4");
		Assert.InRange(gm.fKickHeight, 0f, 0.02f);
		Run("release Space");
	}

	[Fact]
	public void EscapeIsTakenAtMostOnceIn02Seconds(){
		// The second Escape comes within 0.2 s of the first and does not quit.
		Run("tap F3", "wait 0.2", "tap Escape", "tap Escape");
		Assert.False(Engine.bQuit);
		Run("wait 0.2", "tap Escape");
		Assert.True(Engine.bQuit);
	}
}
