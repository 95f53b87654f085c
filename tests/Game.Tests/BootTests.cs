/*
 * Boots the game through GameFixture while Engine advances the clock, then checks the main scene,
 * the loaded module configs, the user data and a UI package. It also checks that popups queued
 * during loading wait for the loading window to close. They then appear one at a time, in the
 * order they were added.
 */
using System.Collections.Generic;
using System.IO;
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The boot from the loading screen into the main scene, and the popup queue.
/// </summary>
public class BootTests
{
	[Fact]
	public void TheLoadingScreenLoadsTheGameAndAsksForTheMainScene()
	{
		GameFixture.NewSave();
		GameFixture.Boot();
		Engine.RunSeconds(2);

		Assert.Equal("EatingScene", SceneManager.GetActiveScene().name);
		// Only module entries with a non-empty configPath are counted, and each one's file must
		// load from Resources with its extension dropped. That count must equal the number of
		// configs the module manager holds.
		List<object> entries = JsonParse.DeserializeObject(Resources.Load<TextAsset>("module").text).toDictionary().listValue("config");
		int configs = 0;
		foreach (object entry in entries)
		{
			string path = entry.toDictionary().stringValue("configPath");
			if (!string.IsNullOrEmpty(path))
			{
				configs++;
				Assert.NotNull(Resources.Load<TextAsset>(Path.ChangeExtension(path, null)));
			}
		}
		Assert.Equal(configs, ModuleManager.Instance.moduleConfigs.Count);
		Assert.NotNull(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId);
		CacheManager.AddPackage("ChefUI", null);
		Assert.IsType<ChefUI.ChefMainNode>(UIPackage.CreateObject("ChefUI", "ChefMainNode"));
	}

	[Fact]
	public void QueuedPopupsWaitForTheLoadingWindowAndComeInOrder()
	{
		GameFixture.BootPastTutorials();
		GameFixture.Boot();
		Engine.RunFrame();
		// These are queued while the loading window is still up. The rate popup was added first,
		// so it must show first, and the shop shows only after the rate popup closes.
		PopupManager.Instance.AddPopupOption(PopupNodeOption.RateShow);
		PopupManager.Instance.AddPopupOption(PopupNodeOption.BuyShopNode);
		Engine.RunSeconds(1);
		Assert.True(GameFixture.LoadingUp());
		Assert.Null(GameFixture.Window<RateWindow>());

		Engine.RunSeconds(2);
		Assert.False(GameFixture.LoadingUp());
		RateWindow rate = GameFixture.Window<RateWindow>();
		Assert.NotNull(rate);
		Assert.Null(GameFixture.Window<ShopWindow>());

		rate.CloseBtnEvent();
		Engine.RunSeconds(1);
		Assert.Null(GameFixture.Window<RateWindow>());
		Assert.NotNull(GameFixture.Window<ShopWindow>());
	}
}
