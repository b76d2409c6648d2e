/*
 * Plays sound effects on this object's single AudioSource and controls a separate music source
 * whose on/off choice is stored in PlayerPrefs. Game events call the named methods, and because
 * all effects share one source, a new effect usually replaces the one playing.
 */
using UnityEngine;

public class DRABERIX_AudioManager : MonoBehaviour {

	public AudioClip acPlayerKick;
	public AudioClip acGameOver;
	public AudioClip acGoal;
	public AudioClip acWin;
	public AudioClip acBallHit;
	public AudioClip acMovementKeyLeft;
	public AudioClip acMovementKeyRight;
	public AudioSource music;

	private string sPlayerPrefName = "Music";

	public int BoolToInt(
		bool b
	){
		return b ? 1 : 0;
	}

	public bool IntToBool(
		int i
	){
		if(i == 0){
			return false;
		}
		return true;
	}

	public void SwitchMusic(){
		music.enabled = !music.enabled;
		PlayerPrefs.SetInt(sPlayerPrefName,BoolToInt(music.enabled));
	}

	public void PlayMovementKey(
		bool bIsRight
	){
		// A movement clip that is still playing is left alone, so repeated key calls don't restart
		// it.
		if(audio.isPlaying){
			if(audio.clip == acMovementKeyLeft || audio.clip == acMovementKeyRight){
				return;
			}
		}
		audio.clip = bIsRight ? acMovementKeyRight : acMovementKeyLeft;
		audio.pan = bIsRight ? 0.8f : -0.8f;
		audio.Play();
	}

	public void BallHit(
		float fMagnitude
	){
		// Impacts slower than 2, or during any playing clip, are silent; volume grows linearly to
		// full at 14, so a hit at 7 plays at half volume.
		if(fMagnitude < 2 || audio.isPlaying){
			return;
		}
		audio.pan = 0;
		audio.volume = Mathf.InverseLerp(0,14,fMagnitude);
		audio.clip = acBallHit;
		audio.Play();
	}

	void PlaySound(
		AudioClip ac
	){
		// Restores full volume and a centred pan, since BallHit may have lowered the volume and
		// PlayMovementKey panned the shared source.
		audio.volume = 1;
		audio.pan = 0;
		audio.clip = ac;
		audio.Play();
	}

	public void PlayerKick(){
		PlaySound(acPlayerKick);
	}

	public void GameOver(){
		music.Stop();
		PlaySound(acGameOver);
	}

	public void Win(){
		music.Stop();
		PlaySound(acWin);
	}
	
	public void Goal(){
		PlaySound(acGoal);
	}

	public void Reset(){
		audio.Stop();
		music.Play();
	}

	void Start () {
		// Music is on when no choice is stored.
		music.enabled = IntToBool(PlayerPrefs.GetInt(sPlayerPrefName,1));
	}
	
	void Update () {

	
	}
}
