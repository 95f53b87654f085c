using System;
using System.IO;
using System.Linq;
using EducationUI;
using FairyGUI;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the game the way the player does, each save in a fresh temporary folder.
/// </summary>
public static class GameFixture
{
	static GameFixture()
	{
		NewSave();
	}

	/// <summary>Points the game's save folder at a new, empty temporary folder.</summary>
	public static void NewSave()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
	}

	public static void Boot()
	{
		Player.Boot();
	}

	/// <summary>Boots and runs until the main scene has started and the loading window is gone.</summary>
	public static EducationNode BootToMainScene()
	{
		Player.Boot();
		for (int i = 0; i < 600 && (EducationNode.Instance == null || LoadingUp()); i++)
			Engine.RunFrame();
		Assert.NotNull(EducationNode.Instance);
		Assert.False(LoadingUp());
		return EducationNode.Instance;
	}

	/// <summary>A new save whose tutorials are complete, booted into the main scene.</summary>
	public static EducationNode BootPastTutorials()
	{
		NewSave();
		BootToMainScene();
		DataHandler<GuideDataHandler>.Instance.TestCompleteAllGuide();
		return BootToMainScene();
	}

	public static bool LoadingUp()
	{
		return GRoot.inst.GetChildren().OfType<LoadingWindow>().Any();
	}

	/// <summary>The object at a player PATH; fails when there is none.</summary>
	public static GObject At(string path)
	{
		GObject obj = Harness.Find(path);
		Assert.True(obj != null, "not found: " + path);
		return obj;
	}

	/// <summary>Runs frames until done holds or the seconds pass; with what, fails when it never held.</summary>
	public static void RunUntil(Func<bool> done, float seconds, string what = null)
	{
		for (int i = 0; i < seconds * 60 && !done(); i++)
			Engine.RunFrame();
		if (what != null)
			Assert.True(done(), "timed out waiting for " + what);
	}

	/// <summary>The stage point at the centre of an object.</summary>
	public static Vector2 Centre(GObject obj)
	{
		return obj.LocalToGlobal(obj.size / 2);
	}

	/// <summary>The text of the newest notice toast, or null.</summary>
	public static string Notice()
	{
		EducationUI.NoticeInformationNode notice = GRoot.inst.GetChildren().OfType<EducationUI.NoticeInformationNode>().LastOrDefault();
		return notice != null ? notice.infoNode.titleLabel.text : null;
	}

	/// <summary>Closes every popup window of type T that is up (every one for IPopupWindow), at once, as its close button would.</summary>
	public static void ClosePopups<T>() where T : IPopupWindow
	{
		foreach (T win in GRoot.inst.GetChildren().OfType<T>().ToList())
			win.CloseAndDispose();
	}

	public static T Window<T>() where T : Window
	{
		return GRoot.inst.GetChildren().OfType<T>().LastOrDefault();
	}
}
