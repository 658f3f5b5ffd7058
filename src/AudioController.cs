using UnityEngine;

public enum AUDIO_NAME
{
	Music_Menu,
}

/// <summary>
/// Plays a clip from Resources, named as its AUDIO_NAME, on one shared AudioSource.
/// </summary>
public class AudioController
{
	private static AudioSource source = null;

	public static void playSound(AUDIO_NAME name)
	{
		if (source == null)
		{
			source = new GameObject("AudioController").AddComponent<AudioSource>();
		}
		source.clip = Resources.Load(name.ToString(), typeof(AudioClip)) as AudioClip;
		source.Play();
	}
}
