/*
 * Plays bosses, stages and areas against the shipped config by writing the stage and area save
 * files and booting again. Each test then drives the engine clock, clicks buttons, or calls the
 * boss's cure directly. BootAt builds a save for any stage and wave, HealBoss finishes the current
 * boss, and Page and Text read controller pages and text at UI paths. The tests compare stage data
 * and area data with the HUD, the banner and the world map that show them.
 */
using System;
using System.IO;
using System.Linq;
using EducationUI;
using FairyGUI;
using StageSwitchUI;
using UnityEngine;
using WorldMapUI;
using Xunit;
using static GameFixture;

/// <summary>
/// Bosses, stages and areas (waves, the fight button, the time limit, rewards, area change,
/// the world map, plates by stage), played on the shipped config.
/// </summary>
public class BossTests
{
	/// <summary>
	/// These are paths through the UI tree, resolved by GameFixture.At. Tests append child names to
	/// them.
	/// </summary>
	const string Hud = "EducationAdapterNode/mainNode/bossNode/";
	const string Map = "WorldMapWindow/adapterNode/";

	/// <summary>
	/// A save past the tutorials whose stage table and map are set as the game writes them, booted
	/// into the main scene. The boss of the given wave has full health unless health is given; the
	/// areas before the stage are complete, their rewards unclaimed.
	/// </summary>
	static EducationNode BootAt(int stage, int wave, double health = -1, int limit = 60)
	{
		// Booting first makes the stage configs and the area list readable. The save files are
		// then rewritten and the game is booted again through BootToMainScene.
		EducationNode node = GameFixture.BootPastTutorials();
		StageConfig stageConfig = node.mainData.stageData.getStageConfig(stage);
		StageBossConfig bossConfig = stageConfig.Wave[wave - 1];
		// Full health is the boss property's Health times the wave's HealthRate. It is written as
		// health, and also as currentHealth unless a non-negative health argument is given.
		double full = DataHandler<BossDataHandler>.Instance.configRoot.Property[bossConfig.Id].Health * bossConfig.HealthRate;
		// The last wave of a stage is its boss wave, and only there does the written save set
		// canFightBoss and lastWave.
		bool last = wave == stageConfig.Wave.Count;
		string dir = Path.Combine(Environment.GetEnvironmentVariable("GAME_DATA_DIR"), "database");
		// Doubled braces are literal JSON braces inside string.Format, and the invariant culture
		// keeps a dot in the health numbers. If the wave's LimitTime is positive, limitTargetTime
		// is written as 1 and limitRemainTime as limit; otherwise both are 0.
		File.WriteAllText(Path.Combine(dir, "stage.json"), string.Format(System.Globalization.CultureInfo.InvariantCulture,
			"{{\"data\":{{\"stage\":{0},\"wave\":{1},\"canFightBoss\":{2},\"bossData\":{{\"id\":{3},\"currentHealth\":{4},\"health\":{5},\"status\":2,\"limitTargetTime\":{6},\"limitRemainTime\":{7},\"lastWave\":{8}}}}}}}",
			stage, wave, last ? "true" : "false", bossConfig.Id, health < 0 ? full : health, full,
			bossConfig.LimitTime > 0 ? 1 : 0, bossConfig.LimitTime > 0 ? limit : 0, last ? "true" : "false"));
		// An area is written as complete when its config maxStage is below the booted stage. At
		// stage 6, for example, an area with maxStage 4 is complete and one with maxStage 7 is
		// not. No area's reward is marked as claimed.
		string areas = string.Join(",", node.mainData.areaDatas.Select(a => string.Format(
			"{{\"id\":{0},\"complete\":{1},\"claimReward\":false}}", a.id, a.config.maxStage < stage ? "true" : "false")));
		File.WriteAllText(Path.Combine(dir, "area.json"), "{\"map1\":{\"area\":[" + areas + "],\"complete\":false,\"stage\":" + stage + "}}");
		return GameFixture.BootToMainScene();
	}

	/// <summary>Heals the boss the way a dish does once it can be healed, and lets the heal play out.</summary>
	static void HealBoss(EducationNode node)
	{
		// The cure is applied only once the boss canBeAttacked. It heals the boss's whole
		// currentHealth, which ends the wave, and the second wait lets the next boss stand before
		// the caller asserts.
		RunUntil(() => node.unitMgr.boss.canBeAttacked, 5, "the boss to stand");
		node.unitMgr.boss.triggerCure(null, node.mainData.bossData.currentHealth, true);
		RunUntil(() => node.unitMgr.boss.canBeAttacked, 5, "the next boss");
	}

	static string Page(string path, string controller)
	{
		// Returns the selected page of the named controller. The cast throws if the path does not
		// lead to a GComponent.
		return ((GComponent)GameFixture.At(path)).GetController(controller).selectedPage;
	}

	static string Text(string path)
	{
		return GameFixture.At(path).text;
	}

	[Fact]
	public void DishesHealTheBossAndTheHealedWavePaysGoldAndBringsTheNextWave()
	{
		EducationNode node = GameFixture.BootPastTutorials();
		StageData stage = node.mainData.stageData;
		// A fresh save past the tutorials starts on wave 1 of 2, with the boss health showing 20.
		Assert.Equal("20", Text(Hud + "healthBar/titleLabel"));
		Assert.Equal("1/2", Text(Hud + "fightBtn/waveLabel"));
		double gold = node.mainData.getRealGold;

		// Dishes bring currentHealth down from health, so the label must move away from 20.
		RunUntil(() => stage.bossData.currentHealth < stage.bossData.health, 30, "dishes to heal the boss");
		Assert.NotEqual("20", Text(Hud + "healthBar/titleLabel"));

		RunUntil(() => stage.wave == 2, 60, "the boss to be healed");
		// Boss 1's reward (201) at the stage's rate 1: the gold is granted at once and drops as coins.
		double reward = ConfigHandler<RewardDataHandler>.Instance.GetRewardList(201).Single(r => r.Key == "resourceGold").Count;
		// The expected gold is the reward count times chefGoldRewardRate, compared to three
		// decimal places.
		Assert.Equal(gold + reward * node.mainData.chefGoldRewardRate, node.mainData.getRealGold, 3);
		// A CoinBoomNode other than the boss node's own coinBoonNode is a coin burst spawned by
		// the reward.
		Assert.Contains(node.bossNode.GetChildren(), c => c is CoinBoomNode && c != node.bossNode.coinBoonNode);
		Assert.Equal("0", Text(Hud + "healthBar/titleLabel"));

		RunUntil(() => Text(Hud + "fightBtn/waveLabel") == "2/2", 5, "the next wave on the fight button");
		Assert.Equal(2, stage.bossData.id);
		// The counter changes only once the coins reach it, so it is polled rather than read at
		// once.
		RunUntil(() => Text(Hud + "goldInfoNode/countLabel") != ObjectConvert.toMPString(gold), 10, "the coins to reach the gold counter");
	}

	[Fact]
	public void WhenTheBossTimeRunsOutTheStageGoesBackToWaveOneAndTheFightButtonStartsTheBossAgain()
	{
		// Wave 3 of stage 6 is a timed boss wave. A limit of 3 leaves three seconds, which the
		// four-second run below uses up.
		EducationNode node = BootAt(6, 3, limit: 3);
		StageData stage = node.mainData.stageData;
		Assert.Equal("leave", Page(Hud + "fightBtn", "status"));
		Assert.True(node.bossNode.healthBar.timeBar.visible);

		Engine.RunSeconds(4);

		Assert.Equal(6, stage.stage);
		Assert.Equal(1, stage.wave);
		Assert.Equal("fight", Page(Hud + "fightBtn", "status"));
		Assert.True(node.bossNode.fightBtn.touchable);
		Assert.False(node.bossNode.healthBar.timeBar.visible);

		// On wave 1, fight jumps back to the boss wave with a fresh 60-second limit, which the
		// label shows as 60s.
		Harness.Click(GameFixture.At(Hud + "fightBtn"));
		Engine.RunFrame();

		Assert.Equal(3, stage.wave);
		Assert.Equal(60, stage.bossData.limitRemainTime);
		Assert.Equal("leave", Page(Hud + "fightBtn", "status"));
		Assert.Equal("60s", Text(Hud + "healthBar/bossTimeLabel"));
	}

	[Fact]
	public void HealingTheLastBossOfAnAreaSwitchesTheAreaWithTheBannerAndTheBackground()
	{
		EducationNode node = BootAt(4, 3);
		// Guide 7 is marked incomplete so that the area change posts Guide7CheckNotification,
		// which must arrive exactly once.
		DataHandler<GuideDataHandler>.Instance.GetGuideData(7)["complete"] = false;
		int guide7Checks = 0;
		// The handler is registered with this test as its owner, so RemoveRegister(this) at the
		// end drops it.
		GameLib.NotificationCenter.NotificationCenter.Default.Register("Guide7CheckNotification", this, m => guide7Checks++);
		Assert.Equal("1", Page("EducationAdapterNode/bgNode", "areaStatus"));
		Assert.False(node.bossNode.worldMapBtn.visible);

		RunUntil(() => node.unitMgr.boss.canBeAttacked, 5, "the boss to stand");
		// The boss is cured directly rather than through HealBoss, so the stage and area can be
		// checked in the same frame, before the banner opens.
		node.unitMgr.boss.triggerCure(null, node.mainData.bossData.currentHealth, true);
		Assert.Equal(5, node.mainData.stageData.stage);
		Assert.Equal(2, node.mainData.currentAreaData.id);
		Assert.True(node.mainData.areaDatas[0].complete);

		RunUntil(() => GameFixture.Window<StageSwitchWindow>() != null, 3, "the stage switch banner");
		Assert.Equal("OLD HARBOR", Text("StageSwitchWindow/adapterNode/titleLabel"));
		Assert.Equal(1, guide7Checks);
		Assert.False(node.mainData.changeArea);
		RunUntil(() => GameFixture.Window<StageSwitchWindow>() == null, 5, "the banner to close by itself");
		Assert.Equal("2", Page("EducationAdapterNode/bgNode", "areaStatus"));
		Assert.True(node.bossNode.worldMapBtn.visible);
		// The map button shows the current stage over the area's last stage, as in 5/7.
		Assert.Equal("5/7", node.bossNode.worldMapBtn.iconNode.title);
		GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister(this);
	}

	[Fact]
	public void TheWorldMapClaimsAFinishedAreaOnceAndTellsWhatTheOthersTake()
	{
		// Stage 6 leaves area 1 complete with its reward unclaimed, so the map button carries the
		// new mark and area 1 offers 20 gems.
		EducationNode node = BootAt(6, 1);
		double gems = node.mainData.getTotalGem;
		Assert.True(node.bossNode.worldMapBtn.iconNode.newNode.visible);

		Harness.Click(GameFixture.At(Hud + "worldMapBtn"));
		Engine.RunSeconds(1);
		Assert.NotNull(GameFixture.Window<WorldMapWindow>());
		Assert.Equal("gem", Page(Map + "areaBtn1", "status"));
		Assert.Equal("+20", Text(Map + "areaBtn1/gemNode/gemLabel"));
		Assert.Equal("unlock", Page(Map + "areaBtn2", "status"));
		Assert.Equal("6/7", Text(Map + "areaBtn2/barNode/titleLabel"));
		Assert.Equal("lock", Page(Map + "areaBtn3", "status"));

		// Claiming pays at once, plays a gem locus animation on GRoot and clears the new mark on
		// the map button.
		Harness.Click(GameFixture.At(Map + "areaBtn1"));
		Assert.Equal(gems + 20, node.mainData.getTotalGem);
		Assert.Contains(GRoot.inst.GetChildren().OfType<CommonUI.LocusAnimationNode>(), l => l.numChildren > 0);
		Assert.Equal("normal", Page(Map + "areaBtn1", "status"));
		Assert.Equal(ObjectConvert.toMPString(gems + 20), Text(Map + "gemNode/countLabel"));
		Assert.False(node.bossNode.worldMapBtn.iconNode.newNode.visible);

		// Claimed already: a second tap pays nothing and opens nothing.
		Engine.RunSeconds(2);
		Harness.Click(GameFixture.At(Map + "areaBtn1"));
		Engine.RunSeconds(1);
		Assert.Equal(gems + 20, node.mainData.getTotalGem);
		Assert.Null(GameFixture.Window<WorldMapAlertWindow>());

		// Area 2 is unlocked but unfinished, so tapping it opens an alert naming the stage that
		// finishes it, with its 40 reward. Locked area 3 names the stage that unlocks it.
		Harness.Click(GameFixture.At(Map + "areaBtn2"));
		Engine.RunSeconds(1);
		Assert.Equal("REACH STAGE 7 TO HEAL THIS AREA.", Text("WorldMapAlertWindow/mainNode/descLabel"));
		Assert.Equal("+ 40", Text("WorldMapAlertWindow/mainNode/rewardList/0/countLabel"));
		Harness.Click(GameFixture.At("WorldMapAlertWindow/closeButton"));
		Engine.RunSeconds(1);
		Assert.Null(GameFixture.Window<WorldMapAlertWindow>());

		Harness.Click(GameFixture.At(Map + "areaBtn3"));
		Engine.RunSeconds(1);
		Assert.Equal("REACH STAGE 8 TO UNLOCK THIS AREA.", Text("WorldMapAlertWindow/mainNode/descLabel"));
		Harness.Click(GameFixture.At("WorldMapAlertWindow/closeButton"));
		Engine.RunSeconds(1);

		// The add button on the gem counter opens the gem store.
		Harness.Click(GameFixture.At(Map + "gemNode/addBtn"));
		Engine.RunSeconds(1);
		Assert.NotNull(GameFixture.Window<ShopProductWindow>());
	}

	[Fact]
	public void TheNextStageUnlocksItsPlatesOnTheCuttingBoard()
	{
		// The boss wave of stage 4 with one health left leaves seven plates open, plate 8 still
		// locked.
		EducationNode node = BootAt(4, 3, health: 1);
		string board = "EducationAdapterNode/mainNode/tableNode/cuttingBoardNode/";
		Assert.Equal(7, node.mainData.currentPlateCount);
		Assert.Equal("unlock", Page(board + "plateNode7", "status"));
		Assert.Equal("lock", Page(board + "plateNode8", "status"));

		HealBoss(node);

		Assert.Equal(5, node.mainData.stageData.stage);
		Assert.Equal(8, node.mainData.currentPlateCount);
		// plateDatas is zero-based, so index 7 is plate 8.
		Assert.Equal(PlateStatus.Unlock, node.mainData.plateDatas[7].status);
		Assert.Equal("unlock", Page(board + "plateNode8", "status"));
		Assert.Equal("lock", Page(board + "plateNode9", "status"));
	}

	[Fact]
	public void HealingTheBossWaveAdvancesTheStageButTheLastStageStaysAndLeavingGoesBackToWaveOne()
	{
		// Wave 2 of stage 9 is not the boss wave, so lastWave stays false until the wave is
		// healed.
		EducationNode node = BootAt(9, 2);
		StageData stage = node.mainData.stageData;
		Assert.False(stage.lastWave);

		HealBoss(node);
		Assert.Equal(3, stage.wave);
		Assert.True(stage.canFightBoss);
		Assert.Equal("leave", node.bossNode.fightBtn.status.selectedPage);

		// Leave: the fight button on the boss wave goes back to wave 1 of the same stage.
		Harness.Click(GameFixture.At(Hud + "fightBtn"));
		Assert.Equal(9, stage.stage);
		Assert.Equal(1, stage.wave);
		Assert.Equal("fight", node.bossNode.fightBtn.status.selectedPage);
		// A second click takes the stage back to its boss wave, wave 3.
		Harness.Click(GameFixture.At(Hud + "fightBtn"));
		Assert.Equal(3, stage.wave);

		// Healing the boss wave moves to wave 1 of stage 10. There the boss cannot be fought yet,
		// and the button shows the wave without taking taps.
		HealBoss(node);
		Assert.Equal(10, stage.stage);
		Assert.Equal(1, stage.wave);
		Assert.False(stage.canFightBoss);
		Assert.Equal("wave", node.bossNode.fightBtn.status.selectedPage);
		Assert.False(node.bossNode.fightBtn.touchable);

		// Stage 10 is the last: its boss wave healed keeps stage 10, and the map's last area completes.
		HealBoss(node);
		// Together with the heal above, these walk waves 1, 2 and the boss wave 3 of stage 10. The
		// stage stays 10 and returns to wave 1 with the boss fightable.
		HealBoss(node);
		HealBoss(node);
		Assert.Equal(10, stage.stage);
		Assert.Equal(1, stage.wave);
		Assert.True(stage.canFightBoss);
		Assert.True(node.mainData.areaDatas.All(a => a.complete));
		Assert.Equal(3, node.mainData.currentAreaData.id);
		Assert.False(node.mainData.changeArea);
	}

	[Fact]
	public void AnAreaChangesOnlyWhenTheBossWaveOfItsLastStageIsHealed()
	{
		EducationNode node = BootAt(7, 2);
		StageData stage = node.mainData.stageData;
		// Stage 7 ends area 2. checkChangeArea(true) stays false on wave 2 and turns true on the
		// boss wave, while checkChangeArea(false) stays false; the area itself remains 2.
		Assert.False(stage.checkChangeArea(true));

		HealBoss(node);
		Assert.True(stage.checkChangeArea(true));
		Assert.False(stage.checkChangeArea(false));
		Assert.Equal(2, node.mainData.currentAreaData.id);

		// Leaving the boss wave and fighting it again changes nothing.
		Harness.Click(GameFixture.At(Hud + "fightBtn"));
		Assert.Equal(2, node.mainData.currentAreaData.id);
		Harness.Click(GameFixture.At(Hud + "fightBtn"));

		// Healing the boss wave moves to stage 8 and area 3, leaves area 2's reward waiting to be
		// claimed, and starts area 3's progress at zero.
		HealBoss(node);
		Assert.Equal(8, stage.stage);
		Assert.Equal(3, node.mainData.currentAreaData.id);
		Assert.True(node.mainData.hasClaimAreaReward());
		Assert.Equal(0, node.mainData.currentAreaData.progess);
	}
}
