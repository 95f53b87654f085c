using UnityEngine;

/// <summary>
/// Plays the music and the sound effects. There is no sound here: every call does nothing.
/// </summary>
public static class GameSoundManager
{
	public static void playMusic(string name, float volume = 1f, float delay = 0f)
	{
	}

	public static void stopMusic()
	{
	}

	public static void playSFX(string name, float volume = 1f)
	{
	}

	/// <summary>
	/// Music pauses while an ad plays.
	/// </summary>
	public static void playAds()
	{
	}

	public static void stopAds()
	{
	}

	/// <summary>
	/// The tap button's sound; an empty clip here.
	/// </summary>
	public static AudioClip loadQuickBuyButtonSFX()
	{
		return new AudioClip();
	}
}
