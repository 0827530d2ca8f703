using UnityEngine;

/// <summary>
/// Plays the music, the effects, the extra sounds and the looping sound. PlayerPrefs "sound" and
/// "music" hold "on" or "off"; "off" mutes the matching sources, from the scene's start on.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager instance;

	public AudioSource bgAudioSource;
	public AudioSource sfxAudioSource;
	public AudioSource extraAudioSource;
	public AudioSource loopableAudipSource;
	public float loopableSoundVol = 1f;

	public AudioClip ButtonClickSound;
	public AudioClip BgMusicSound;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		ApplySoundState();
		ApplyMusicState();
	}

	public void PlayButtonSound()
	{
		Play_Sfx_With_Force(ButtonClickSound);
	}

	/// <summary>
	/// Stops whatever effect is playing, so the new one is always heard.
	/// </summary>
	public void Play_Sfx_With_Force(AudioClip clip)
	{
		sfxAudioSource.Stop();
		sfxAudioSource.clip = clip;
		sfxAudioSource.Play();
	}

	public void Play_Extra_Audio(AudioClip clip)
	{
		extraAudioSource.clip = clip;
		extraAudioSource.Play();
	}

	/// <summary>
	/// Plays the clip already set on the loop source.
	/// </summary>
	public void Play_Loop_Audio()
	{
		loopableAudipSource.loop = true;
		loopableAudipSource.volume = loopableSoundVol;
		loopableAudipSource.Play();
	}

	public void StartBgSound()
	{
		bgAudioSource.clip = BgMusicSound;
		bgAudioSource.loop = true;
		bgAudioSource.Play();
	}

	public void StopAllSounds()
	{
		bgAudioSource.Stop();
		sfxAudioSource.Stop();
		extraAudioSource.Stop();
		loopableAudipSource.Stop();
	}

	public void SoundOnOffMainMethod()
	{
		PlayerPrefs.SetString("sound", PlayerPrefs.GetString("sound").Equals("off") ? "on" : "off");
		ApplySoundState();
	}

	public void MusicOnOffMainMethod()
	{
		PlayerPrefs.SetString("music", PlayerPrefs.GetString("music").Equals("off") ? "on" : "off");
		ApplyMusicState();
	}

	void ApplySoundState()
	{
		bool isOff = PlayerPrefs.GetString("sound").Equals("off");
		sfxAudioSource.mute = isOff;
		extraAudioSource.mute = isOff;
		loopableAudipSource.mute = isOff;
	}

	void ApplyMusicState()
	{
		bgAudioSource.mute = PlayerPrefs.GetString("music").Equals("off");
	}
}
