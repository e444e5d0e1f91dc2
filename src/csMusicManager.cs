/*
 * Plays one background track through the AudioSource of a singleton that survives scene loads.
 * When music is not muted, StartMusic runs a coroutine that loads the clip from Resources,
 * optionally fades the current volume down, then plays the new clip at full volume.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Audio;

public class csMusicManager : MonoBehaviour {

	public static csMusicManager _;
	public AudioSource aud;
	public enum MusicTypes{Main, Tranquil, Lullaby};
	void Awake()
	{
		if(_ != null)
		{
			Destroy(this.gameObject);
			return;
		}
		DontDestroyOnLoad(this);
		_ = this;
		aud = GetComponent<AudioSource>();
	}

	public void StartMusic(MusicTypes musicType, bool fade = false)
	{
		if(csMain.muteMusic) return;
		StartCoroutine(CoStartMusic(musicType, fade));
	}
	public IEnumerator CoStartMusic(MusicTypes musicType, bool fade = false)
	{
		AudioClip ac = null;
		switch(musicType)
		{
			case MusicTypes.Main:
			{
				ac = Resources.Load("SFX/Music/russianMaze_full") as AudioClip;
				break;
			}
			case MusicTypes.Tranquil:
			{
				ac = Resources.Load("SFX/Music/MobMelody") as AudioClip;
				break;
			}
			case MusicTypes.Lullaby:
			{
				ac = Resources.Load("SFX/Music/lullaby") as AudioClip;
				break;
			}
		}
		if(fade)
		{
			// Volume drops 0.05 per frame, so the fade lasts about 20 frames.
			for(float f = 1; f > 0; f -= 0.05f)
			{
				aud.volume = f;
				yield return 0;
			}
		}
		aud.clip = ac;
		aud.Stop();
		aud.volume = 1;
		aud.Play();
	}
	public void StopMusic()
	{
		aud.Stop();
	}
}
