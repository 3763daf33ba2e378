using UnityEngine;

/// <summary>
/// Sound and music switches, both on until turned off and kept in PlayerPrefs, and the music
/// source that the music switch stops and plays.
/// </summary>
public static class AudioController
{
	private static AudioSource music;

	public static bool IsSoundsEnabled()
	{
		return PlayerPrefs.GetInt("Sounds", 1) == 1;
	}

	public static bool IsMusicEnabled()
	{
		return PlayerPrefs.GetInt("Music", 1) == 1;
	}

	public static void EnableSounds(bool enable)
	{
		PlayerPrefs.SetInt("Sounds", enable ? 1 : 0);
	}

	public static void EnableMusic(bool enable)
	{
		PlayerPrefs.SetInt("Music", enable ? 1 : 0);

		if (music == null)
			return;

		if (enable)
			music.Play();
		else
			music.Stop();
	}

	public static void PlaySound(AudioClip clip, Vector3 position)
	{
		if (IsSoundsEnabled())
			AudioSource.PlayClipAtPoint(clip, position);
	}

	public static void PlayMusic(AudioSource source, AudioClip clip, bool loop)
	{
		music = source;
		music.clip = clip;
		music.loop = loop;

		if (IsMusicEnabled())
			music.Play();
	}
}
