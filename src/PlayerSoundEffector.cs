/*
 * Plays player and world sound effects as one-shots on the object's AudioSource, logging when a
 * clip is unassigned and staying silent when DataManager's sound setting is off. Run sounds are
 * throttled by frame time accumulated across calls, so PlayRun expects a call every frame while
 * running. Jump and land sounds are paired by a small state, so each jump sound can be followed by
 * at most one landing sound. The remaining methods play their clip on every call.
 */
using UnityEngine;

public class PlayerSoundEffector : MonoBehaviour
{
	public AudioClip run;
	public AudioClip jump;
	public AudioClip land;
	public AudioClip slide;
	public AudioClip stumble;
	public AudioClip bump;
	public AudioClip front_crash;
	public AudioClip ghost_come;
	public AudioClip ghost_catch;
	public AudioClip ghost;
	public AudioClip locker;
	public AudioClip shutter;
	public AudioClip statue;
	public AudioClip figure;
	public AudioClip easel;
	public AudioClip coin_gain;
	public AudioClip item_gain;
	public AudioClip gauge_full;
	public AudioClip is_magent;
	public AudioClip is_booster;
	public AudioClip is_revivial;
	public AudioClip is_sheild;

	
	/// <summary>
	/// Is 0 before any jump, 1 after a jump sound that awaits its landing, and 2 after the landing
	/// sound; only 1 lets PlayLand play.
	/// </summary>
	private int oncePlayLand;
	/// <summary>
	/// Stays true from a jump sound until the next landing sound, blocking repeated jump sounds.
	/// </summary>
	private bool oncePlayJump;
	
	/// <summary>
	/// Minimum number of seconds between run sounds.
	/// </summary>
	private float oncePlayRunTime = 0.34f;
	private float oncePlayRunTimeCount;
	
	// Use this for initialization
	void Start ()
	{
		// Starting at the full interval lets the first PlayRun call play at once.
		oncePlayRunTimeCount = oncePlayRunTime;
	}
	
	public void PlayRun ()
	{
		if (run == null) {
			Debug.Log ("Run AudioClip is null");
		} else {
			// Adds this frame's time; for example, at 60 fps (about 0.0167 s a frame) the total
			// reaches 0.34 on the 21st call, so one step sounds about every 21 frames.
			oncePlayRunTimeCount += Time.deltaTime;
			if (oncePlayRunTimeCount >= oncePlayRunTime)
			{
				if(DataManager.Instance.sound)
					audio.PlayOneShot (run);
				// The counter resets whether or not the clip played, so the throttle keeps its
				// rhythm while sound is muted.
				oncePlayRunTimeCount = 0.0f;
			}
		}
	}
	
	public void PlayJump ()
	{
		// Repeat jumps are ignored until PlayLand has run.
		if(oncePlayJump)
			return;
		
		if (jump == null) {
			Debug.Log ("Jump AudioClip is null");
		} else {
			// The state changes before the sound check, so the pairing holds even while sound is
			// muted.
			oncePlayJump = true;
			oncePlayLand = 1;
			
			if(DataManager.Instance.sound)
				audio.PlayOneShot (jump);
		}
	}
	
	public void PlayLand ()
	{
		// oncePlayLand is 0 before the first jump and 2 after a landing, so only a landing that
		// follows a jump sound passes.
		if(oncePlayLand != 1)
			return;
		
		if (land == null) {
			Debug.Log ("Land AudioClip is null");
		} else {
			// Re-arms PlayJump and sets 2 so that further landings stay silent until the next
			// jump.
			oncePlayJump = false;
			oncePlayLand = 2;
			
			if(DataManager.Instance.sound)
				audio.PlayOneShot (land);
		}
	}
	
	public void PlayStumble()
	{
		// From here on, methods keep no state or throttle, so each call plays its clip.
		if (stumble == null) {
			Debug.Log ("Stumble AudioClip is null");
		} else {
			if(DataManager.Instance.sound)
				audio.PlayOneShot (stumble);
		}
	}

	public void PlayBump()
	{
		if (bump == null) {
			Debug.Log ("Bump AudioClip is null");
		} else {
			if(DataManager.Instance.sound)
				audio.PlayOneShot (bump);
		}
	}

	public void PlayFrontCrash()
	{
		if (front_crash == null) {
			Debug.Log ("FrontCrash AudioClip is null");
		} else {
			if(DataManager.Instance.sound)
				audio.PlayOneShot (front_crash);
		}
	}

	public void PlaySlide()
	{
		if (slide == null) {
			Debug.Log ("Slide AudioClip is null");
		} else {
			if(DataManager.Instance.sound)
				audio.PlayOneShot (slide);
		}
	}

	public void PlayGhostCome()
	{
		if (ghost_come == null) {
			Debug.Log ("Ghost Come AudioClip is null");
		} else {
			if(DataManager.Instance.sound)
				audio.PlayOneShot (ghost_come);
		}
	}

	public void PlayGhostCatch()
	{
		if (ghost_catch == null) {
			Debug.Log ("Ghost Catch AudioClip is null");
		} else {
			if(DataManager.Instance.sound)
				audio.PlayOneShot (ghost_catch);
		}
	}
	
	public void PlayCoinGain()
	{
		if (coin_gain == null) {
			Debug.Log ("Coin Gain AudioClip is null");
		} else {
			if(DataManager.Instance.sound)
				audio.PlayOneShot (coin_gain);
		}
	}
	
	public void PlayGhost()
	{
		if (ghost == null) {
			Debug.Log ("Ghost AudioClip is null");
		} else {
			if(DataManager.Instance.sound)
				audio.PlayOneShot (ghost);
		}
	}
	
	public void PlayLocker()
	{
		if (locker == null) {
			Debug.Log ("Locker AudioClip is null");
		} else {
			if(DataManager.Instance.sound)
				audio.PlayOneShot (locker);
		}
	}
	
	public void PlayShutter()
	{
		if (shutter == null) {
			Debug.Log ("Shutter AudioClip is null");
		} else {
			if(DataManager.Instance.sound)
				audio.PlayOneShot (shutter);
		}
	}
	
	public void PlayStatue()
	{
		if (statue == null) {
			Debug.Log ("Statue AudioClip is null");
		} else {
			if(DataManager.Instance.sound)
				audio.PlayOneShot (statue);
		}
	}
	
	public void PlayFigure()
	{
		if (figure == null) {
			Debug.Log ("Figure AudioClip is null");
		} else {
			if(DataManager.Instance.sound)
				audio.PlayOneShot (figure);
		}
	}
	
	public void PlayEasel()
	{
		if (easel == null) {
			Debug.Log ("Easel AudioClip is null");
		} else {
			if(DataManager.Instance.sound)
				audio.PlayOneShot (easel);
		}
	}
	
	public void PlayisSheild()
	{
		if(is_sheild == null)
		{
			Debug.Log ("isSheild AudioClip is null");
		}
		
		else if(DataManager.Instance.sound)
			audio.PlayOneShot(is_sheild);
	}

	public void PlayisBooster()
	{
		if(is_booster == null)
		{
			Debug.Log ("isBooster AudioClip is null");
		}

		else if(DataManager.Instance.sound)
			audio.PlayOneShot(is_booster);
	}

	public void PlayisRevival()
	{
		if(is_revivial == null)
		{
			Debug.Log ("is_revivial AudioClip is null");
		}
		
		else if(DataManager.Instance.sound)
			audio.PlayOneShot(is_revivial);
	}

	public void PlayisMagent()
	{
		if(is_magent == null)
		{
			Debug.Log ("isMagent AudioClip is null");
		}
		
		else if(DataManager.Instance.sound)
			audio.PlayOneShot(is_magent);
	}

	public void PlayitemGain()
	{
		if(item_gain == null)
		{
			Debug.Log ("itemGain AudioClip is null");
		}
		
		else if(DataManager.Instance.sound)
			audio.PlayOneShot(item_gain);
	}
	
	/// <summary>
	/// Plays the gauge_full clip.
	/// </summary>
	public void PlayCoinFull()
	{
		if(gauge_full == null)
		{
			Debug.Log ("gauge_full AudioClip is null");
		}
		
		else if(DataManager.Instance.sound)
			audio.PlayOneShot(gauge_full);
	}


}
