/*
 * Drives the booted game through play outside the core loop. Each test starts from a fresh save
 * through GameFixture and acts only through Harness clicks, the simulated frame loop and the
 * game's own data handlers. Time passes only through Engine.RunSeconds or RunFrame, so every wait
 * is a count of simulated frames. Absence is faked by moving every event's lastOfflineTime stamp
 * back between losing and regaining focus. Restarts go through GameFixture.BootToMainScene, which
 * keeps the save folder, so stored settings, fonts, stamps and the clock can be checked across
 * starts.
 */
using System;
using System.IO;
using System.Linq;
using CollectUI;
using CommonUI;
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;
using OfflineRewardUI;
using SettingUI;
using UnityEngine;
using Xunit;

/// <summary>
/// Around play: settings, the offline reward, the collection book, scene reload, focus and save, the
/// test tool and alerts, each through the booted game.
/// </summary>
public class AroundPlayTests
{
	/// <summary>
	/// Player paths for GameFixture.At, with names joined by slashes; the trailing slash lets a
	/// child name be appended, as in Boss + "settingBtn".
	/// </summary>
	const string Boss = "EducationAdapterNode/mainNode/bossNode/";
	const string Setting = "SettingWindow/SettingMainNode/adapterNode/mainNode/";
	const string Offline = "OfflineRewardWindow/OfflineRewardMainNode/adapterNode/";
	const string Collect = "CollectWindow/CollectMainNode/adapterNode/mainNode/";

	/// <summary>
	/// Clicks the settings button and runs a simulated second so the window is up before it is
	/// looked up; the cast fails if the path finds a node of another type.
	/// </summary>
	static SettingNode OpenSettings()
	{
		Harness.Click(GameFixture.At(Boss + "settingBtn"));
		Engine.RunSeconds(1);
		return (SettingNode)GameFixture.At(Setting);
	}

	// Runs the game's frames with its log on, and returns what it logged.
	static string Logged(Action action)
	{
		// The error writer and the Debug switch are saved first and restored in finally, so an
		// assertion failing inside action leaves neither the buffer in place nor the log switched
		// on for later tests.
		TextWriter old = Console.Error;
		StringWriter log = new StringWriter();
		bool enabled = UnityEngine.Debug.enabled;
		Console.SetError(log);
		UnityEngine.Debug.enabled = true;
		try
		{
			action();
		}
		finally
		{
			Console.SetError(old);
			UnityEngine.Debug.enabled = enabled;
		}
		return log.ToString();
	}

	// Past the tutorials, with dishes revealed on the plates, so that the restaurant earns.
	static EducationNode Play()
	{
		EducationNode node = GameFixture.BootPastTutorials();
		Engine.RunSeconds(40);
		return node;
	}

	// The app goes to the background and comes back SECONDS later (its stamp is moved back).
	static void Away(int seconds)
	{
		// Losing focus stamps each event's lastOfflineTime. Moving every stamp back before focus
		// returns makes the game measure that many seconds of absence with no simulated time
		// passing: Away(1000) leaves each stamp 1000 below where it was.
		Engine.SetFocus(false);
		foreach (EventData data in DataHandler<EventDataHandler>.Instance.allEventDataList)
			data.lastOfflineTime -= seconds;
		Engine.SetFocus(true);
	}

	[Fact]
	public void TheSettingWindowTakesTheTapsMeantForTheTableUnderIt()
	{
		EducationNode node = GameFixture.BootPastTutorials();
		node.mainData.addExp(100);	// level 3 opens the missions, which count the taps
		MissionData taps = node.mainData.missionDatas.First(m => m.config.type == MissionType.TapButton);
		// The count is read before the settings window opens, so any tap that reached the table
		// beneath the window would raise it above this value.
		int before = taps.currentCount;
		OpenSettings();

		// Five clicks aimed at the table's tap button; the window on top must take them all, so
		// the mission count stays equal.
		for (int i = 0; i < 5; i++)
			Harness.Click(GameFixture.At("EducationAdapterNode/mainNode/tableNode/tapBtn"));

		Assert.Equal(before, taps.currentCount);
	}

	[Fact]
	public void LanguageComboReloadsTheSceneWithTheNewTexts()
	{
		EducationNode before = GameFixture.BootPastTutorials();
		SettingNode settings = OpenSettings();
		// A fresh save shows English as the starting label.
		Assert.Equal("ENGLISH", settings.languageBtn.text);

		// The combo clicks run inside Logged so that any exception logged during the scene reload
		// fails the test; the four seconds cover the reload and the transition and loading windows
		// going away.
		string log = Logged(() =>
		{
			Harness.Click(settings.languageBtn);
			// Item 2 of the popup list is the language whose code the asserts below expect to be
			// "de".
			Harness.Click(GameFixture.At("LanguageComboBoxNodePopup/list/2"));
			Engine.RunSeconds(4);
		});

		Assert.DoesNotContain("exception", log);
		Assert.Equal("de", Common.GetCurrentLanguage());
		Assert.Equal("res/Fonts/SourceHanSansCN-Bold", UIConfig.defaultFont);
		Assert.NotNull(EducationNode.Instance);
		// A new EducationNode instance shows the scene was rebuilt rather than relabelled in
		// place.
		Assert.NotSame(before, EducationNode.Instance);
		Assert.Null(GameFixture.Window<TransitionWindow>());
		Assert.Null(GameFixture.Window<LoadingWindow>());
		Assert.Equal("DEUTSCH", OpenSettings().languageBtn.text);
		// The restore button answers with an alert, whose German text shows the localised strings
		// switched as well as the label.
		Harness.Click(GameFixture.At(Setting + "restireBtn"));
		Engine.RunSeconds(1);
		Assert.Equal("DU HAST KEIN ABONNEMENT.", GameFixture.Window<SimpleAlertWindow>().mainNode.adapterNode.contentNode.contentLabel.text);

		// The next start keeps the language's font.
		GameFixture.BootToMainScene();
		Assert.Equal("res/Fonts/SourceHanSansCN-Bold", UIConfig.defaultFont);
	}

	[Fact]
	public void ALanguageNotInTheListBecomesEnglish()
	{
		GameFixture.BootPastTutorials();
		Common.SetCurrentLanguage("xx");
		// An unknown code is replaced by English both in memory and in the stored user default.
		Assert.Equal(Common.LanguageEN, Common.GetCurrentLanguage());
		Assert.Equal(Common.LanguageEN, Common.StringFromUserDefaults(Common.AppLanguage));
	}

	[Fact]
	public void MusicAndSoundStaySwitchedAcrossStarts()
	{
		GameFixture.BootPastTutorials();
		SettingNode settings = OpenSettings();
		// Music starts switched on in a fresh save.
		Assert.True(settings.musicBtn.selected);
		Harness.Click(settings.musicBtn);
		Harness.Click(settings.soundBtn);
		Assert.False(settings.musicBtn.selected);
		// Sound is read from SoundManager rather than from the button, so the click must reach the
		// stored setting.
		Assert.False(SoundManager.getSFXSwitchSetting());

		// The restart reuses the same save folder, so both switches must come back off from the
		// stored settings, and switching sound on again must reach SoundManager.
		GameFixture.BootToMainScene();
		settings = OpenSettings();
		Assert.False(settings.musicBtn.selected);
		Assert.False(settings.soundBtn.selected);
		Harness.Click(settings.soundBtn);
		Assert.True(SoundManager.getSFXSwitchSetting());
	}

	[Fact]
	public void RestoreCancelSubscriptionAndFeedbackReportWhatTheyDo()
	{
		GameFixture.BootPastTutorials();
		OpenSettings();
		// The alert's text is checked inside the logged block, and the alert is closed before the
		// other two buttons are clicked so that it does not cover them.
		string log = Logged(() =>
		{
			Harness.Click(GameFixture.At(Setting + "restireBtn"));
			Engine.RunSeconds(1);
			Assert.Equal("YOU HAVE NO SUBSCRIPTION.", GameFixture.Window<SimpleAlertWindow>().mainNode.adapterNode.contentNode.contentLabel.text);
			GameFixture.Window<SimpleAlertWindow>().CloseAndDispose();
			Harness.Click(GameFixture.At(Setting + "cancelSubscriptionBtn"));
			Harness.Click(GameFixture.At(Setting + "supportBtn"));
		});
		// The other two buttons are checked only by what they log: the subscriptions page opened
		// and the subject of the feedback mail.
		Assert.Contains("OpenURL itms-apps://apps.apple.com/account/subscriptions", log);
		Assert.Contains("IAPManager SendMail: IDLE CHEF FEEDBACK", log);
	}

	[Fact]
	public void ALongAbsenceQueuesTheOfflineRewardAndItsButtonsPay()
	{
		EducationNode node = Play();
		EducationData data = node.mainData;

		// A thousand seconds away sets needFillFoodByOperate and queues the reward window instead
		// of paying at once; the short-absence test shows that 100 seconds does not.
		Away(1000);
		Assert.True(data.needFillFoodByOperate);
		Engine.RunSeconds(1);
		// The window appears only after a simulated second, once the game's frames have run.
		OfflineRewardWindow window = GameFixture.Window<OfflineRewardWindow>();
		Assert.NotNull(window);
		double earned = OfflineDataHandler.Instance.offlineAddGold;
		Assert.True(earned > 0);
		// The label shows the amount in the game's own number format from
		// ObjectConvert.toMPString.
		Assert.Equal(ObjectConvert.toMPString(earned), window.mainNode.adapterNode.mainNode.countLabel.text);
		double gold = data.getRealGold;
		Harness.Click(GameFixture.At(Offline + "mainNode/doubleBtn"));
		Engine.RunSeconds(1);
		// The double button pays twice the offline gold: with earned at 50, gold rises by 100. The
		// precision of 3 digits absorbs rounding in the double sums.
		Assert.Equal(gold + earned * 2, data.getRealGold, 3);
		Assert.Null(GameFixture.Window<OfflineRewardWindow>());

		Away(1000);
		Engine.RunSeconds(1);
		gold = data.getRealGold;
		// Closing through the close button still pays the base amount once.
		Harness.Click(GameFixture.At(Offline + "closeButton"));
		Engine.RunSeconds(1);
		Assert.Equal(gold + OfflineDataHandler.Instance.offlineAddGold, data.getRealGold, 3);

		Away(1000);
		Engine.RunSeconds(1);
		gold = data.getRealGold;
		// The triple button is clicked up to three times, five seconds apart, while the window
		// stays. The loop allows for a click the window does not answer at once, and the pay must
		// be at least three times the base.
		for (int i = 0; i < 3 && GameFixture.Window<OfflineRewardWindow>() != null; i++)
		{
			Harness.Click(GameFixture.At(Offline + "mainNode/tripleBtn"));
			Engine.RunSeconds(5);
		}
		Assert.Null(GameFixture.Window<OfflineRewardWindow>());
		Assert.True(data.getRealGold >= gold + OfflineDataHandler.Instance.offlineAddGold * 3);
	}

	[Fact]
	public void AShortAbsencePaysAtOnceAndNoAbsencePaysNothing()
	{
		EducationData data = Play().mainData;
		double gold = data.getRealGold;
		Away(100);
		Assert.False(data.needFillFoodByOperate);
		Engine.RunSeconds(1);
		Assert.Null(GameFixture.Window<OfflineRewardWindow>());
		// A short absence pays at least the game's own offline output for 100 seconds, and paying
		// clears the recorded duration to zero.
		Assert.True(data.getRealGold >= gold + data.getOfflineOutputByTime(100, false));
		Assert.Equal(0, data.currentEventData.offlineDuration);

		// Regaining focus again without moving the stamp, then calling checkPopup, must add no
		// gold.
		Engine.SetFocus(true);
		gold = data.getRealGold;
		data.checkPopup();
		Assert.Equal(gold, data.getRealGold);
	}

	[Fact]
	public void AnAbsenceAcrossARestartIsCounted()
	{
		Play();
		// Losing focus writes the stamp. Moving it back and calling SaveCacheData puts the absence
		// into the save, which the restart reads.
		Engine.SetFocus(false);
		EventData main = DataHandler<EventDataHandler>.Instance.getEventData("main");
		Assert.NotEqual(0, main.lastOfflineTime);
		main.lastOfflineTime -= 1000;
		DataHandler<EventDataHandler>.Instance.SaveCacheData();

		GameFixture.BootToMainScene();
		Engine.RunSeconds(1);
		Assert.NotNull(GameFixture.Window<OfflineRewardWindow>());
	}

	[Fact]
	public void TheClockGoesOnFromOneStartToTheNext()
	{
		Play();
		// Ten simulated minutes pass before the stamp is read. After the restart the clock must be
		// 0 to 30 seconds past the stamp, so the new start neither counts a negative absence nor
		// shows the reward window.
		Engine.RunSeconds(600);
		Engine.SetFocus(false);
		int stamp = DataHandler<EventDataHandler>.Instance.getEventData("main").lastOfflineTime;

		GameFixture.BootToMainScene();
		Assert.InRange(NTPManger.Instance.time - stamp, 0, 30);
		Assert.True(DataHandler<EventDataHandler>.Instance.getEventData("main").offlineDuration >= 0);
		Engine.RunSeconds(1);
		Assert.Null(GameFixture.Window<OfflineRewardWindow>());
	}

	[Fact]
	public void CollectionBookClaimsADishRewardOnceAndShowsTheAwards()
	{
		EducationNode node = GameFixture.BootPastTutorials();
		// historyFoodId 2 marks dish 2 as reached, so its entry in the book offers a claim.
		node.mainData.currentEventData.historyFoodId = 2;
		Harness.Click(GameFixture.At(Boss + "collectBtn"));
		Engine.RunSeconds(1);
		// list/0/list/1 is the second cell of the first group, the dish whose page must read
		// claim.
		CollectIemNode dish = (CollectIemNode)GameFixture.At(Collect + "list/0/list/1");
		Assert.Equal("claim", dish.status.selectedPage);

		double gems = node.mainData.getTotalGem;
		Harness.Click(dish);
		Assert.Equal("claimed", dish.status.selectedPage);
		// Claiming adds 2 gems. Calling claimFoodCollectReward again for the same food returns
		// false and adds none, so each reward pays once.
		Assert.Equal(gems + 2, node.mainData.getTotalGem);
		Assert.False(node.mainData.claimFoodCollectReward(node.mainData.currentEventData.foodKey, 2));
		Assert.Equal(gems + 2, node.mainData.getTotalGem);

		Harness.Click(GameFixture.At(Collect + "tabBtn2"));
		GList list = (GList)GameFixture.At(Collect + "list");
		// The awards tab fills the list with one cell per newspaper entry, and the first cell is
		// still locked on a fresh save.
		Assert.Equal(DataHandler<NewspaperDataHandler>.Instance.newspaperDataList.Length, list.numItems);
		Assert.Equal("lock", ((CollectAwardsCellNode)list.GetChildAt(0)).status.selectedPage);

		Harness.Click(GameFixture.At("CollectWindow/CollectMainNode/adapterNode/closeButton"));
		Engine.RunSeconds(1);
		Assert.Null(GameFixture.Window<CollectWindow>());
		// Closing the book must leave StopReloadResourceGemUI false.
		Assert.False(node.StopReloadResourceGemUI);
	}

	[Fact]
	public void LosingFocusSavesAndSchedulesTheReminder()
	{
		EducationData data = GameFixture.BootPastTutorials().mainData;
		// The save file is read from the GAME_DATA_DIR folder that GameFixture points at a fresh
		// temporary folder.
		string file = Path.Combine(Environment.GetEnvironmentVariable("GAME_DATA_DIR"), "database", "resource.json");
		data.addGold(12345, data.currentGoldKey);
		// Losing focus writes the gold to disk at once: the file's main entry, keyed by the gold
		// key, holds the same count. It also schedules a notification with a 43200-second
		// interval, which is twelve hours.
		Engine.SetFocus(false);
		using (System.Text.Json.JsonDocument saved = System.Text.Json.JsonDocument.Parse(File.ReadAllText(file)))
			Assert.Equal(data.getRealGold, saved.RootElement.GetProperty("main").GetProperty(data.currentGoldKey.ToString()).GetProperty("count").GetDouble());
		Assert.Contains(UTNotifications.Manager.Instance.scheduled, n => n.intervalSeconds == 43200);

		// Focus returns without the stamp being moved, so no reward window is queued.
		data.addGold(1, data.currentGoldKey);
		Engine.SetFocus(true);
		Assert.Null(GameFixture.Window<OfflineRewardWindow>());
	}

	[Fact]
	public void TestToolIsHiddenInProductionAndItsButtonsCallTheHooks()
	{
		EducationNode node = GameFixture.BootPastTutorials();
		// The production config hides the test button, so the test opens TestWindow directly
		// through PopupManager.
		Assert.False(CommonConfig.supportTestTool);
		Assert.False(GameFixture.At(Boss + "testButton").visible);

		PopupManager.Instance.ShowWindow(new TestWindow());
		Engine.RunSeconds(1);
		float speed = node.mainData.multipleSpeed;
		// The speed-up button must raise multipleSpeed, and closing the window must leave no popup
		// on top.
		Harness.Click(GameFixture.At("TestWindow/TestNode/speedupBtn"));
		Engine.RunSeconds(1);
		Assert.True(node.mainData.multipleSpeed > speed);
		Harness.Click(GameFixture.At("TestWindow/TestNode/closeButton"));
		Engine.RunSeconds(1);
		Assert.Null(GameFixture.Window<TestWindow>());
		Assert.Null(PopupManager.Instance.GetTopWindow());
	}

	[Fact]
	public void AlertButtonsRunTheirCallbacks()
	{
		GameFixture.BootPastTutorials();
		string ran = "";
		// The callbacks append to ran, so its final value shows which callback ran and that it ran
		// only once.
		SimpleAlertWindow alert = new SimpleAlertWindow("t", "c", () => ran += "ok", () => ran += "cancel");
		PopupManager.Instance.ShowWindow(alert);
		Engine.RunSeconds(1);
		Harness.Click(alert.CancelButton);
		Engine.RunSeconds(1);
		Assert.Equal("cancel", ran);
		Assert.Null(GameFixture.Window<SimpleAlertWindow>());

		// An alert given only the confirm callback runs it from both the confirm and the close
		// buttons, and closes either way.
		foreach (string button in new[] { "confirmButton", "closeButton" })
		{
			ran = "";
			alert = new SimpleAlertWindow("t", "c", () => ran += "ok");
			PopupManager.Instance.ShowWindow(alert);
			Engine.RunSeconds(1);
			Harness.Click(alert.mainNode.adapterNode.contentNode.GetChild(button));
			Engine.RunSeconds(1);
			Assert.Equal("ok", ran);
			Assert.Null(GameFixture.Window<SimpleAlertWindow>());
		}
	}

	[Fact]
	public void NetworkLoadingShowsWhileTheNotificationSaysSo()
	{
		GameFixture.BootPastTutorials();
		// Posting true twice still leaves a single loading node, so repeated posts do not stack;
		// posting false removes it.
		NotificationCenter.Default.Post("NetworkLoading", null, true);
		Assert.Single(GRoot.inst.GetChildren().OfType<NetworkLoadingUI.NetworkLoadingNode>());
		NotificationCenter.Default.Post("NetworkLoading", null, true);
		Assert.Single(GRoot.inst.GetChildren().OfType<NetworkLoadingUI.NetworkLoadingNode>());
		NotificationCenter.Default.Post("NetworkLoading", null, false);
		Assert.Empty(GRoot.inst.GetChildren().OfType<NetworkLoadingUI.NetworkLoadingNode>());
	}
}
