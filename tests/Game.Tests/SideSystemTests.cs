/*
 * Drives the game through the UI harness to check the side systems once the tutorials are done.
 * Most tests start from BootUnlocked, which merges dishes 1 to 4 and then dish 1 until user level
 * 3, so the left list holds the turntable at index 0 and the missions at index 1. The helpers act
 * as the player does. Merge and ClearPlates work the plates, and OpenWheel, Spin and TakeReward
 * step the wheel through RewardGetWindow. The tests then read shared game state through Data and
 * the scheduled notification list. Every helper advances the engine clock, so the order of calls
 * sets what the asserts see.
 */
using System;
using System.IO;
using System.Linq;
using EducationUI;
using TurntableUI;
using FairyGUI;
using UnityEngine;
using UTNotifications;
using Xunit;

/// <summary>
/// The side systems: system unlocks and side buttons, the lucky turntable, daily missions and local
/// notifications, from a save past the tutorials.
/// </summary>
public class SideSystemTests
{
	/// <summary>
	/// UI paths for GameFixture.At, slash-separated from a root window down to a child. LeftList
	/// children are indexed, with the turntable first and the missions second once both are
	/// unlocked.
	/// </summary>
	const string LeftList = "EducationAdapterNode/mainNode/liftBtnList/list";
	const string Wheel = "TurntableWindow/adapterNode/mainNode";
	const string Missions = "MissionWindow/adapterNode/mainNode";

	/// <summary>
	/// Read through the singleton on each access rather than cached, so after a new boot it
	/// reflects whatever EducationNode.Instance then holds.
	/// </summary>
	static EducationData Data
	{
		get { return EducationNode.Instance.mainData; }
	}

	/// <summary>
	/// Gem total, compared before and after an action to check what a reward paid.
	/// </summary>
	static double Gems
	{
		get { return Data.getTotalGem; }
	}

	/// <summary>Two dishes of the id come onto free plates, and the player drags one onto the other.</summary>
	static void Merge(int id)
	{
		EducationNode node = EducationNode.Instance;
		// The two rewarded dishes each need a free plate, so room is made first.
		ClearPlates();
		// Each placement must succeed, or the test stops here.
		Assert.True(node.unitMgr.createFoodByReward(id));
		Assert.True(node.unitMgr.createFoodByReward(id));
		// The new dishes are tapped while they are not yet draggable, as the player taps a lid.
		// Twenty passes of half a second give both up to ten seconds of game time to open.
		for (int i = 0; i < 20; i++)
		{
			foreach (Food f in node.unitMgr.foods.OfType<Food>().Where(f => f.foodData.id == id && !f.node.draggable).ToList())
				Harness.Click(f.node);
			Engine.RunSeconds(0.5f);
		}
		// Dishes marked deleteLater are skipped so a dish on its way out is not picked. Take(2)
		// picks any two matching draggable dishes even when more exist.
		Food[] pair = node.unitMgr.foods.OfType<Food>().Where(f => f.foodData.id == id && !f.deleteLater && f.node.draggable).Take(2).ToArray();
		// On failure the message lists every dish as id:draggable:status.
		Assert.True(pair.Length == 2, string.Join(",", node.unitMgr.foods.OfType<Food>().Select(f => f.foodData.id + ":" + f.node.draggable + ":" + f.foodStatus)));
		int max = Data.currentMaxId;
		// The drop point is the centre of the second dish in global coordinates, the space
		// Harness.Drag works in.
		Vector2 to = pair[1].node.LocalToGlobal(pair[1].node.size / 2);
		Harness.Drag(pair[0].node, to.x, to.y);
		Engine.RunSeconds(1);
		// The merge yields dish id+1, so the max must reach at least that, or at least its old
		// value if that was higher. Example: merging dish 3 while the max is 5 gives Math.Max(5,
		// 4) = 5, so the check passes with the max still 5.
		Assert.True(Data.currentMaxId >= Math.Max(max, id + 1), "max " + Data.currentMaxId);
		// Every MergeFoodWindow on the root is hidden so later clicks don't land on it. The list
		// is copied first because hiding changes the root's children.
		foreach (Window w in GRoot.inst.GetChildren().OfType<MergeFoodWindow>().ToList())
			w.Hide();
		Engine.RunSeconds(1);
	}

	/// <summary>Frees the plates but the best dish's, as the trash does (production may take one back).</summary>
	static void ClearPlates()
	{
		EducationNode node = EducationNode.Instance;
		// Up to ten passes, stopping once at least two unlocked plates hold nothing. Each pass
		// removes every plated dish except the best.
		for (int i = 0; i < 10 && node.unitMgr.plates.OfType<Plate>().Count(p => p.fillType == PlateFillType.Nothing && p.plateStatus == PlateStatus.Unlock) < 2; i++)
		{
			// The best dish stays: the highest dish owned is the max dish after a boot.
			Food best = node.unitMgr.foods.OfType<Food>().FirstOrDefault(f => f.foodData.id == Data.currentMaxId);
			foreach (Food f in node.unitMgr.foods.OfType<Food>().Where(f => f.plate != null && f != best).ToList())
			{
				// The plate is taken before the dish is removed, then emptied explicitly so its
				// fill type can read Nothing again.
				Plate plate = f.plate;
				node.unitMgr.removeFood(f);
				plate.setFood(null);
			}
			// One frame lets the game update plate states before the count is checked again.
			Engine.RunFrame();
		}
	}

	/// <summary>Past the tutorials, with the turntable (dish 5) and the missions (level 3) unlocked by merging.</summary>
	static EducationNode BootUnlocked()
	{
		EducationNode node = GameFixture.BootPastTutorials();
		// Merging 1 through 4 reaches dish 5. The level loop that follows has no cap and runs
		// until the user level reaches 3.
		for (int id = 1; id <= 4; id++)
			Merge(id);
		while (Data.userData.userLevel < 3)
			Merge(1);
		return node;
	}

	static GObject[] LeftButtons()
	{
		// Each child is one side button, and the list is empty before any unlock.
		return ((GComponent)GameFixture.At(LeftList)).GetChildren();
	}

	static void Click(string path)
	{
		Harness.Click(GameFixture.At(path));
		// One frame after the click lets its effects show before the caller looks.
		Engine.RunFrame();
	}

	static TurntableWindow OpenWheel()
	{
		// Index 0 is the turntable button, and one second lets its window open.
		Click(LeftList + "/0");
		Engine.RunSeconds(1);
		TurntableWindow win = GameFixture.Window<TurntableWindow>();
		Assert.NotNull(win);
		return win;
	}

	/// <summary>Taps the ad button, waits for the ad and the wheel, and takes the reward window.</summary>
	static RewardGetWindow Spin()
	{
		Click(Wheel + "/adBtn");
		// Up to 900 frames cover the ad and the wheel's turn before the reward window must be up.
		for (int i = 0; i < 900 && GameFixture.Window<RewardGetWindow>() == null; i++)
			Engine.RunFrame();
		RewardGetWindow reward = GameFixture.Window<RewardGetWindow>();
		Assert.NotNull(reward);
		return reward;
	}

	static void TakeReward()
	{
		Click("RewardGetWindow/adapterNode/mainNode/getBtn");
		// Two seconds cover the window closing and any window that follows it, such as the big
		// reward.
		Engine.RunSeconds(2);
	}

	/// <summary>Marks one guide not yet done in the save, and boots again.</summary>
	static void ReopenGuide(int id)
	{
		// The save's guide.json is edited as text rather than through the game's data handlers.
		string file = Path.Combine(Environment.GetEnvironmentVariable("GAME_DATA_DIR"), "database", "guide.json");
		// The focus loss and one frame come before the read, so the edit applies to the file as
		// the game leaves it after that frame.
		Engine.SetFocus(false);
		Engine.RunFrame();
		string json = File.ReadAllText(file);
		// start is the index of the quoted id key followed by :{, and end is the first } after it.
		// The text between them becomes a reset record, and the brace and everything after are
		// kept. For id 8, everything from "8":{ up to the next } is replaced. A guide object with
		// nested braces would be cut at the inner one. An id that is not found gives start -1,
		// which makes IndexOf throw.
		int start = json.IndexOf("\"" + id + "\":{");
		int end = json.IndexOf('}', start);
		File.WriteAllText(file, json.Substring(0, start) + "\"" + id + "\":{\"id\":" + id
			+ ",\"triggerCount\":0,\"completeCount\":0,\"stepId\":0,\"complete\":false" + json.Substring(end));
		GameFixture.BootToMainScene();
		// The file's text is the failure message, so a failed reset shows what was written.
		Assert.False(DataHandler<GuideDataHandler>.Instance.GetGuideComplete(id), File.ReadAllText(file));
		Assert.True(DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("mission"), "mission");
	}

	static ScheduledNotification Scheduled(int id)
	{
		// Null when no notification with that id is scheduled.
		return Manager.Instance.scheduled.FirstOrDefault(n => n.id == id);
	}

	[Fact]
	public void SideButtonsComeWithTheUnlocks()
	{
		GameFixture.BootPastTutorials();
		Assert.Empty(LeftButtons());
		string unlocked = null;
		// Each unlocked module name is appended with a trailing comma, so Contains checks the
		// collected names.
		Data.unlockSystemEvent += (module, data) => unlocked = unlocked + module + ",";

		for (int id = 1; id <= 4; id++)
			Merge(id);
		Assert.Contains("gourmet", unlocked);
		// Each button is identified by the page its RightButton status controller shows.
		Assert.Equal(new[] { "turntable" }, LeftButtons().Select(b => ((RightButton)b).cellNode.status.selectedPage));

		while (Data.userData.userLevel < 3)
			Merge(1);
		Assert.Contains("mission", unlocked);
		Assert.Equal(new[] { "turntable", "mission" }, LeftButtons().Select(b => ((RightButton)b).cellNode.status.selectedPage));
		Assert.True(Data.missionGroup.isOpen);
	}

	[Fact]
	public void UnlocksWaitForTheirCondition()
	{
		GameFixture.BootPastTutorials();
		UnlockSystemDataHandler unlocks = DataHandler<UnlockSystemDataHandler>.Instance;
		Merge(1);
		Merge(2);

		// Dish 3 is one short of the turntable's dish 5 and past the gourmet's dish 3.
		Assert.True(unlocks.isSystemUnlocked("gourmet"));
		Assert.False(unlocks.isSystemUnlocked("turntable"));
		Assert.False(unlocks.isSystemUnlocked("adUpgradeFood"));
		// A level check never meets a dish condition, and level 2 is below the missions' 3.
		unlocks.checkUnlockSystemByLevel(2);
		Assert.False(unlocks.isSystemUnlocked("mission"));
		Assert.False(unlocks.isSystemUnlocked("gemBuyFood"));
		Assert.Empty(LeftButtons());
	}

	[Fact]
	public void TurntableSpinPaysTheWheelsReward()
	{
		BootUnlocked();
		TurntableWindow win = OpenWheel();
		// The six cells are cellNode1 to cellNode6, and only the first two labels are checked.
		TurntableCellNode[] cells = Enumerable.Range(1, 6).Select(i => (TurntableCellNode)GameFixture.At(Wheel + "/tableNode/itemNode/cellNode" + i)).ToArray();
		Assert.Equal("x100", cells[0].countLabel.text);
		Assert.Equal("x5", cells[1].countLabel.text);
		double gems = Gems;

		Click(Wheel + "/adBtn");
		// Frames run until the count leaves 3, which happens once the ad is over and a spin is
		// spent.
		for (int i = 0; i < 900 && Data.turntableData.currentCount == 3; i++)
			Engine.RunFrame();
		// The wheel turns: the window stays open when closed.
		win.CloseBtnEvent();
		Engine.RunFrame();
		Assert.Same(win, GameFixture.Window<TurntableWindow>());
		for (int i = 0; i < 900 && GameFixture.Window<RewardGetWindow>() == null; i++)
			Engine.RunFrame();

		// The first of the sequence is reward 2: 5 gems.
		Assert.Equal("+5", ((GTextField)GameFixture.At("RewardGetWindow/adapterNode/mainNode/list/0/countLabel")).text);
		// One spin moves the count from 3 to 2, shows (2/3) and moves the sequence index to 1.
		Assert.Equal(gems + 5, Gems);
		Assert.Equal(2, Data.turntableData.currentCount);
		Assert.Equal("(2/3)", ((GTextField)GameFixture.At(Wheel + "/adsCountLabel")).text);
		Assert.Equal(1, Data.turntableData.rewardSequenceIndex);
		TakeReward();
		win.CloseBtnEvent();
		// Once the reward is taken the wheel has stopped, and closing it now does close the
		// window.
		Engine.RunSeconds(1);
		Assert.Null(GameFixture.Window<TurntableWindow>());
	}

	[Fact]
	public void SpinsRefillOnTheTimerAndTheBigRewardFollows()
	{
		BootUnlocked();
		OpenWheel();
		// Three spins use up all the spins, taking the count to 0.
		for (int i = 0; i < 3; i++)
		{
			Spin();
			TakeReward();
		}
		Assert.Equal(0, Data.turntableData.currentCount);
		Assert.Equal("hideAds", ((TurntableNode)GameFixture.At(Wheel)).status.selectedPage);
		// The ranges below show about 600 s per refill, so the next free spin is under ten minutes
		// off.
		Assert.StartsWith("NEXT FREE SPIN: 00:09:", ((GTextField)GameFixture.At(Wheel + "/timeLabel")).text);
		// At no spin the reminder comes when two refills have passed.
		ScheduledNotification refill = Scheduled(UTNotificationId.Turntable);
		Assert.NotNull(refill);
		Assert.InRange(refill.triggerInSeconds, 1100, 1200);

		// A tap with no spin left plays no ad.
		Click(Wheel + "/adBtn");
		Engine.RunSeconds(8);
		Assert.Null(GameFixture.Window<RewardGetWindow>());
		// It stays at 3, one for each spin, because the refused tap adds nothing.
		Assert.Equal(3, Data.turntableData.currentBigRewardCount);

		// After 1201 s two refills have landed, giving 2, and the reminder now points at the
		// third, 590 to 600 s off.
		Engine.RunSeconds(1201);
		Assert.Equal(2, Data.turntableData.currentCount);
		// Each refill below the limit schedules the reminder again: one spin to go.
		Assert.InRange(Scheduled(UTNotificationId.Turntable).triggerInSeconds, 590, 600);
		Assert.Equal("normal", ((TurntableNode)GameFixture.At(Wheel)).status.selectedPage);

		Spin();
		TakeReward();
		// Four spins so far against a goal of 5.
		Assert.Equal("4/5", ((GTextField)GameFixture.At(Wheel + "/bigRewardNode/barNode/countLabel")).text);
		Spin();
		// Gems are read after the fifth spin's own reward is paid, so the +20 checked next counts
		// only the big reward.
		double gems = Gems;
		// The big reward waits for the reward window to hide.
		Assert.Single(GRoot.inst.GetChildren().OfType<RewardGetWindow>());
		TakeReward();
		RewardGetWindow big = GameFixture.Window<RewardGetWindow>();
		Assert.NotNull(big);
		Assert.Equal("+20", ((GTextField)GameFixture.At("RewardGetWindow/adapterNode/mainNode/list/0/countLabel")).text);
		Assert.Equal(gems + 20, Gems);
		// The bar restarts with a goal of 10 after the first big reward.
		Assert.Equal("0/10", ((GTextField)GameFixture.At(Wheel + "/bigRewardNode/barNode/countLabel")).text);
		TakeReward();
		Assert.Null(GameFixture.Window<RewardGetWindow>());

		// From 0 spins, 1200 s gives two refills and 600 more the third. At the full 3 no reminder
		// stays scheduled.
		Engine.RunSeconds(1200);
		Assert.Equal(2, Data.turntableData.currentCount);
		Engine.RunSeconds(600);
		Assert.Equal(3, Data.turntableData.currentCount);
		Assert.Null(Scheduled(UTNotificationId.Turntable));
	}

	[Fact]
	public void TurntableRulesAtNoSpin()
	{
		BootUnlocked();
		TurntableData wheel = Data.turntableData;
		// Each of the three spends returns true and adds one to the big reward count.
		Assert.True(wheel.expendCount() && wheel.expendCount() && wheel.expendCount());
		int index = wheel.rewardSequenceIndex;
		// A fourth spend fails. claimRewards with no spin left leaves the index, the count and the
		// big reward count of 3 as they were.
		Assert.False(wheel.expendCount());
		Assert.False(wheel.checkCountEnough());
		wheel.claimRewards();
		Assert.Equal(index, wheel.rewardSequenceIndex);
		Assert.Equal(0, wheel.currentCount);
		Assert.Equal(3, wheel.currentBigRewardCount);
	}

	[Fact]
	public void TheWheelStaysOpenDuringGuide8()
	{
		BootUnlocked();
		ReopenGuide(8);
		// Guide 8 was reset in the save, and a merge brings it back, as IsGuide8 confirms.
		Merge(1);
		Assert.True(DataHandler<GuideDataHandler>.Instance.IsGuide8);
		TurntableWindow win = OpenWheel();
		// While guide 8 runs, closing leaves the same window open.
		win.CloseBtnEvent();
		Engine.RunSeconds(1);
		Assert.Same(win, GameFixture.Window<TurntableWindow>());
	}

	[Fact]
	public void MissionsCountTheStatsAndPayOnce()
	{
		BootUnlocked();
		MissionData tap = Data.missionDataList.First(m => m.config.type == MissionType.TapButton);
		MissionData heal = Data.missionDataList.First(m => m.config.type == MissionType.HealZombies);
		MissionData ads = Data.missionDataList.First(m => m.config.type == MissionType.WatchAds);
		int heals = heal.currentCount;
		// tap.count clicks complete the tap mission, and the overall counter then counts one
		// completed mission.
		for (int i = 0; i < tap.count; i++)
			Harness.Click(GameFixture.At("EducationAdapterNode/mainNode/tableNode/tapBtn"));
		Assert.Equal(MissionStatus.Complete, tap.status);
		Assert.Equal(1, Data.missionAllData.currentCount);

		OpenWheel();
		Spin();
		TakeReward();
		// One ad watched on the wheel counts once for the WatchAds mission. The message prints the
		// count, goal, status and whether the group is open.
		Assert.True(1 == ads.currentCount, ads.currentCount + "/" + ads.count + " " + ads.status + " open " + Data.missionGroup.isOpen);
		// Forty seconds of play let the heal count rise.
		Engine.RunSeconds(40);
		Assert.True(heal.currentCount > heals);
		GameFixture.Window<TurntableWindow>().CloseBtnEvent();
		Engine.RunSeconds(1);

		Click(LeftList + "/1");
		Engine.RunSeconds(1);
		// Rows follow missionDataList order, so a mission's index is its row.
		int row = Array.IndexOf(Data.missionDataList, tap);
		MissionUI.MissionCellNode cell = (MissionUI.MissionCellNode)GameFixture.At(Missions + "/list/" + row);
		Assert.Equal("complete", cell.status.selectedPage);
		Assert.Equal(tap.count + "/" + tap.count, cell.bar.countLabel.text);
		double gems = Gems;
		// The first click pays the mission's gems and turns the row to claim. A second click and a
		// direct claimMissionReward then pay nothing more.
		Click(Missions + "/list/" + row + "/btn");
		Assert.Equal(gems + tap.config.gem, Gems);
		Assert.Equal("claim", cell.status.selectedPage);
		Click(Missions + "/list/" + row + "/btn");
		Data.claimMissionReward(tap);
		Assert.Equal(gems + tap.config.gem, Gems);

		// A shop buy counts too.
		MissionData buy = Data.missionDataList.First(m => m.config.type == MissionType.BuyPlants);
		int bought = buy.currentCount;
		// The BuyPlants row's button opens the shop in place of the mission window.
		Click(Missions + "/list/" + Array.IndexOf(Data.missionDataList, buy) + "/btn");
		Engine.RunSeconds(1);
		Assert.NotNull(GameFixture.Window<ShopWindow>());
		Assert.Null(GameFixture.Window<MissionWindow>());
		// Plates are freed so the bought dish has somewhere to go.
		ClearPlates();
		Harness.Click(GameFixture.At("ShopWindow/adapterNode/mainNode/list/0/buyBtn"));
		Assert.Equal(bought + 1, buy.currentCount);
	}

	[Fact]
	public void TheResetCountdownRunsAndTheDayRenewsTheMissions()
	{
		BootUnlocked();
		Click(LeftList + "/1");
		Engine.RunSeconds(1);
		GTextField clock = (GTextField)GameFixture.At(Missions + "/resetTimeNode/timeLabel");
		string before = clock.text;
		int remain = Data.missionGroup.remainTime;
		Engine.RunSeconds(3);
		// Three seconds take 2 to 4 off remainTime, which allows for a second's rounding either
		// way.
		Assert.InRange(Data.missionGroup.remainTime, remain - 4, remain - 2);
		Assert.NotEqual(before, clock.text);

		MissionData tap = Data.missionDataList.First(m => m.config.type == MissionType.TapButton);
		// The stat is called directly, with no click.
		Data.statTapButtonMission();
		Assert.Equal(1, tap.currentCount);
		int target = Data.missionGroup.targetTime;
		// Before the reset time nothing renews; at it, every mission starts again.
		Assert.False(Data.missionGroup.updateByNtpTime(target - 1));
		Assert.Equal(1, tap.currentCount);
		// It returns true when the day renews.
		Assert.True(Data.missionGroup.updateByNtpTime(target));
		Assert.Equal(0, tap.currentCount);
		Assert.Equal(MissionStatus.Uncomplete, tap.status);
	}

	[Fact]
	public void NotificationsForLoginFocusAndRefill()
	{
		GameFixture.BootPastTutorials();
		// The first login registers and schedules the 12-hour reminder.
		ScheduledNotification login = Scheduled(UTNotificationId.Login);
		Assert.NotNull(login);
		// 43200 s is twelve hours, and the reminder repeats at the same interval.
		Assert.Equal(43200, login.triggerInSeconds);
		Assert.Equal(43200, login.intervalSeconds);
		// After everything is cancelled, losing focus schedules the login reminder again.
		Manager.Instance.CancelAllNotifications();
		Engine.SetFocus(false);
		Assert.NotNull(Scheduled(UTNotificationId.Login));
		Engine.SetFocus(true);

		// No spin spent, no refill reminder.
		for (int id = 1; id <= 4; id++)
			Merge(id);
		Engine.RunSeconds(2);
		Assert.Null(Scheduled(UTNotificationId.Turntable));
		// One spin spent schedules the refill reminder about 600 s out.
		Data.expendTurntableCount();
		Engine.RunSeconds(2);
		Assert.InRange(Scheduled(UTNotificationId.Turntable).triggerInSeconds, 595, 600);

		// A chef's skill, used by hand, reminds when it can be used again.
		while (Data.userData.userLevel < 3)
			Merge(1);
		Click("EducationAdapterNode/mainNode/tableNode/chefBtn");
		// The extract button hires him first: an unhired chef's window has no skill button.
		Click("ChefWindow/adapterNode/mainNode/listNode/list/0");
		Engine.RunSeconds(3);
		Click("ChefExtractWindow/adapterNode/closeButton");
		Engine.RunSeconds(1);
		Click("ChefWindow/adapterNode/mainNode/listNode/list/1/iconNode");
		Click("ChefUpgradeWindow/adapterNode/mainNode/activateBtn");
		ChefData chef = Data.chefDataList.First();
		// The reminder fires after the skill's limit time plus its refresh time.
		Assert.Equal(chef.useSkillData.limitTime + chef.useSkillData.refreshTime, Scheduled(UTNotificationId.ChefUseSkill).triggerInSeconds);
	}
}
