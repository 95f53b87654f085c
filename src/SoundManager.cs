/// <summary>
/// The music and sound-effect switches. They are kept in the user defaults, so they stay set across
/// starts; both are on until the player turns them off.
/// </summary>
public static class SoundManager
{
	private const string MusicSwitchKey = "MusicSwitchSetting";
	private const string SFXSwitchKey = "SFXSwitchSetting";

	public static bool getMusicSwitchSetting()
	{
		return getSwitchSetting(MusicSwitchKey);
	}

	public static void setMusicSwitchSetting(bool on)
	{
		Common.SetBoolToUserDefaults(on, MusicSwitchKey);
	}

	public static bool getSFXSwitchSetting()
	{
		return getSwitchSetting(SFXSwitchKey);
	}

	public static void setSFXSwitchSetting(bool on)
	{
		Common.SetBoolToUserDefaults(on, SFXSwitchKey);
	}

	/// <summary>
	/// Hands the music switch to the players. There is no sound here.
	/// </summary>
	public static void configMusic()
	{
	}

	/// <summary>
	/// Hands the sound-effect switch to the players. There is no sound here.
	/// </summary>
	public static void configSFX()
	{
	}

	/// <summary>
	/// After the music switch changed: the music plays again when it is on, and stops when it is off.
	/// </summary>
	public static void replayMusicAfterSetting(string musicName)
	{
		if (getMusicSwitchSetting())
		{
			GameSoundManager.playMusic(musicName);
		}
		else
		{
			GameSoundManager.stopMusic();
		}
	}

	private static bool getSwitchSetting(string key)
	{
		return !Common.ContainsUserDefaults(key) || Common.BoolFromUserDefaults(key);
	}
}
