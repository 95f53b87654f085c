using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Points the game's save folder at a fresh temporary folder before the first boot of the tests.
/// </summary>
public static class GameFixture
{
	static GameFixture()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
	}

	/// <summary>Boots the game the way the player does, with the save folder in place.</summary>
	public static void Boot()
	{
		Player.Boot();
	}
}
