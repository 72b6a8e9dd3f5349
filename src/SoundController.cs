using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One AudioSource a sound: the one-shot click, play and death sounds, the run's music (bm) and
/// the menu music (bmM). stop and stopM say that the run's and the menu music are stopped.
/// </summary>
[Serializable]
public class SoundController : MonoBehaviour {
	public AudioSource clicksound;
	public AudioSource playsound;
	public AudioSource dieaudio;
	public AudioSource bm;
	public AudioSource bmM;
	public bool rstop;
	public bool stop;
	public bool stopM;

	public virtual void click() {
		clicksound.Play();
	}

	public virtual void playB() {
		playsound.Play();
	}

	public virtual void diePlay() {
		dieaudio.Play();
	}

	/// <summary>
	/// The run's music follows the play sound after a second, unless the run has ended by then.
	/// </summary>
	public virtual IEnumerator bmStart() {
		stop = false;
		yield return new WaitForSeconds(1);
		if (!stop) bm.Play();
	}

	public virtual void bmstop() {
		bm.Stop();
		stop = true;
	}

	public virtual void bmMStart() {
		bmM.Play();
		stopM = false;
	}

	public virtual void bmMstop() {
		bmM.Stop();
		stopM = true;
	}

	/// <summary>
	/// Brings the menu music back to full volume.
	/// </summary>
	public virtual void setvolume() {
		bmM.volume = 1;
	}

	public virtual void reset() {
		rstop = false;
	}
}
