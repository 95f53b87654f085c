/*
 * Drives the chef features against a booted save: the chef list and its extract button, the
 * upgrade window, the active skill, automatic attacks, merging, passive bonuses and guide 11.
 * Helpers open the window after raising the user level, unlock one chef through the extract button
 * or all eight directly through mainData, and find a chef's icon and Spine portrait on the cutting
 * board. Each test compares gems, levels, rates, prices and controller pages before and after
 * clicks and runs of the engine clock.
 */
using System;
using System.IO;
using System.Linq;
using ChefUI;
using EducationUI;
using FairyGUI;
using Spine.Unity;
using UnityEngine;
using Xunit;

/// <summary>
/// Chefs: unlock with gems, upgrade, the active skill, the automatic skills, guide 11.
/// </summary>
public class ChefTests
{
	/// <summary>
	/// These are UI paths for GameFixture.At. List children are addressed by index, with index 0
	/// holding the extract button.
	/// </summary>
	const string List = "ChefWindow/adapterNode/mainNode/listNode/list";
	const string Upgrade = "ChefUpgradeWindow/adapterNode/mainNode";

	static double Gems()
	{
		// Reads the cached gem resource count straight from ResourceDataHandler.
		return ResourceDataHandler.Instance.GetCacheData((int)ResourceId.GEM).count;
	}

	/// <summary>Past the tutorials, at user level 2 (the "chef" system), with the chef window open.</summary>
	static EducationNode OpenChefWindow()
	{
		EducationNode node = GameFixture.BootPastTutorials();
		// Twenty exp raises the user to level 2, which shows the chef button. The second of
		// waiting lets the table update before the click.
		node.mainData.addExp(20);
		Engine.RunSeconds(1);
		Harness.Click(node.tableNode.chefBtn);
		Engine.RunSeconds(1);
		Assert.NotNull(GameFixture.Window<ChefWindow>());
		return node;
	}

	/// <summary>The first chef, unlocked through the extract button, its reveal closed.</summary>
	static ChefData ExtractFirstChef(EducationNode node)
	{
		// Clicking the extract button unlocks the first chef. The three-second wait lets the
		// reveal finish, so that the close button responds.
		Harness.Click(GameFixture.At(List + "/0"));
		Engine.RunSeconds(3);
		Harness.Click(GameFixture.At("ChefExtractWindow/adapterNode/closeButton"));
		Engine.RunSeconds(2);
		return node.mainData.chefDataList[0];
	}

	/// <summary>Every chef reaches its stage and is unlocked, as the extract button does it.</summary>
	static EducationNode BootWithAllChefs()
	{
		EducationNode node = GameFixture.BootPastTutorials();
		// unlockingChef(8) makes the chefs available, and each unlockChef call spends part of the
		// 5000 gems on the next chef. ClosePopups then clears the windows that follow.
		node.mainData.unlockingChef(8);
		node.mainData.addGem(5000);
		for (int i = 0; i < 8; i++)
			node.mainData.unlockChef();
		Engine.RunSeconds(1);
		GameFixture.ClosePopups<IPopupWindow>();
		return node;
	}

	static ChefData Chef(EducationNode node, int id)
	{
		return node.mainData.chefDataList.First(c => c.id == id);
	}

	static ChefEduIconNode Icon(EducationNode node, int chefId)
	{
		// Searches the slots chefNode1 to chefNode10 on the cutting board and returns null when
		// none of them holds the chef.
		for (int i = 1; i <= 10; i++)
		{
			ChefEduIconNode icon = (ChefEduIconNode)node.tableNode.cuttingBoardNode.GetChild("chefNode" + i);
			if (icon.chefData != null && icon.chefData.id == chefId)
				return icon;
		}
		return null;
	}

	static SkeletonAnimation Portrait(EducationNode node, int chefId)
	{
		ChefEduIconNode icon = Icon(node, chefId);
		// The portrait is a Spine SkeletonAnimation on the object wrapped by the GoWrapper in the
		// icon's saNode.
		return icon == null ? null : ((GoWrapper)icon.saNode.nativeObject).wrapTarget.GetComponent<SkeletonAnimation>();
	}

	[Fact]
	public void ChefButtonOpensTheListWithTheExtractButtonFirst()
	{
		EducationNode node = GameFixture.BootPastTutorials();
		Assert.False(node.tableNode.chefBtn.visible);

		node.mainData.addExp(20);
		Engine.RunSeconds(1);
		Assert.True(node.tableNode.chefBtn.visible);
		Harness.Click(node.tableNode.chefBtn);
		Engine.RunSeconds(1);

		GList list = (GList)GameFixture.At(List);
		// The list holds one cell per chef plus the extract button at index 0. The first chef's
		// cell shows unlock and the second shows lock.
		Assert.Equal(node.mainData.chefDataList.Length + 1, list.numItems);
		Assert.IsType<ExtractButton>(list.GetChildAt(0));
		Assert.Equal("normal", ((ExtractButton)list.GetChildAt(0)).status.selectedPage);
		Assert.All(Enumerable.Range(1, list.numChildren - 1), i => Assert.IsType<ChefCellNode>(list.GetChildAt(i)));
		Assert.Equal("unlock", ((ChefCellNode)list.GetChildAt(1)).status.selectedPage);
		Assert.Equal("lock", ((ChefCellNode)list.GetChildAt(2)).status.selectedPage);
	}

	[Fact]
	public void ExtractTakesTheGemsAndRevealsTheChef()
	{
		EducationNode node = OpenChefWindow();
		double gems = Gems();
		int cost = node.mainData.getUnlockChefCost();

		Harness.Click(GameFixture.At(List + "/0"));
		// Half a second is enough to see the gems spent, the chef unlocked and selected, and the
		// reveal window open with the chef's skill text.
		Engine.RunSeconds(0.5f);
		ChefData chef = node.mainData.chefDataList[0];
		Assert.Equal(gems - cost, Gems());
		Assert.Equal(ChefStatus.Unlock, chef.status);
		Assert.True(chef.selected);
		ChefExtractWindow reveal = GameFixture.Window<ChefExtractWindow>();
		Assert.NotNull(reveal);
		Assert.Equal(node.mainData.getChefUIData(chef).getSkillDesc(), ((GTextField)GameFixture.At("ChefExtractWindow/adapterNode/mainNode/descLabel")).text);

		// The close button does nothing until the reveal has played.
		Harness.Click(GameFixture.At("ChefExtractWindow/adapterNode/fullScreenCloseButton"));
		Engine.RunSeconds(0.5f);
		Assert.NotNull(GameFixture.Window<ChefExtractWindow>());
		Engine.RunSeconds(3);
		Harness.Click(GameFixture.At("ChefExtractWindow/adapterNode/closeButton"));
		Engine.RunSeconds(1);
		Assert.Null(GameFixture.Window<ChefExtractWindow>());
		// Once the reveal closes, the chef's cell turns normal and its portrait appears in
		// chefNode1.
		Assert.Equal("normal", ((ChefCellNode)GameFixture.At(List + "/1")).status.selectedPage);
		Assert.True(node.tableNode.cuttingBoardNode.GetChild("chefNode1").visible);
	}

	[Fact]
	public void ExtractWithTooFewGemsOpensTheGemStore()
	{
		EducationNode node = OpenChefWindow();
		// Spending all but one gem leaves too few for the unlock cost. The click then opens the
		// store, the chef stays Unlocking and the single gem is kept.
		node.mainData.costGem(Gems() - 1);
		Engine.RunSeconds(0.5f);
		Assert.Equal("notEnough", ((ExtractButton)GameFixture.At(List + "/0")).status.selectedPage);

		Harness.Click(GameFixture.At(List + "/0"));
		Engine.RunSeconds(1);

		Assert.NotNull(GameFixture.Window<ShopProductWindow>());
		Assert.Equal(ChefStatus.Unlocking, node.mainData.chefDataList[0].status);
		Assert.Equal(1, Gems());
	}

	[Fact]
	public void UpgradeTakesTheGemsAndRaisesTheLevelAndSkillText()
	{
		EducationNode node = OpenChefWindow();
		ChefData chef = ExtractFirstChef(node);
		Harness.Click(GameFixture.At(List + "/1/iconNode"));
		Engine.RunSeconds(1);
		Assert.NotNull(GameFixture.Window<ChefUpgradeWindow>());
		// With one chef unlocked, the upgrade window opens with onlyUpgradeStatus on page p0.
		Assert.Equal("p0", ((ChefUpgradeNode)GameFixture.At(Upgrade)).onlyUpgradeStatus.selectedPage);
		string desc = ((GTextField)GameFixture.At(Upgrade + "/descLabel")).text;
		double gems = Gems();
		int cost = chef.upgradeCost;
		float output = node.mainData.chefOutputRate;

		Harness.Click(GameFixture.At(Upgrade + "/upgradeBtn"));
		Engine.RunSeconds(1);

		Assert.Equal(2, chef.level);
		Assert.Equal(gems - cost, Gems());
		Assert.NotEqual(desc, ((GTextField)GameFixture.At(Upgrade + "/descLabel")).text);
		Assert.Equal("LV.2", ((GTextField)GameFixture.At(Upgrade + "/iconNode/levelLabel")).text);
		// One level adds 0.1 to chefOutputRate, compared to four places.
		Assert.Equal(output + 0.1f, node.mainData.chefOutputRate, 4);

		// Now short of gems: the store opens and nothing changes.
		Assert.Equal("notEnough", ((ChefUpgradeNode)GameFixture.At(Upgrade)).upgradeBtn.status.selectedPage);
		Harness.Click(GameFixture.At(Upgrade + "/upgradeBtn"));
		Engine.RunSeconds(1);
		Assert.NotNull(GameFixture.Window<ShopProductWindow>());
		Assert.Equal(2, chef.level);
		Assert.Equal(gems - cost, Gems());
	}

	[Fact]
	public void UpgradingAChefWhoseBuySkillRestsLeavesTheShopPrices()
	{
		EducationNode node = BootWithAllChefs();
		ChefData chef = Chef(node, 3);	// active skill: dishes 10% cheaper while it runs
		double cost = node.mainData.getFoodCostByLogic(1);
		Harness.Click(Icon(node, chef.id));
		Engine.RunSeconds(1);
		Assert.Equal(node.mainData.getChefUIData(chef).name, ((GTextField)GameFixture.At(Upgrade + "/nameLabel")).text);

		Harness.Click(GameFixture.At(Upgrade + "/upgradeBtn"));
		Engine.RunSeconds(1);

		Assert.Equal(2, chef.level);
		// The discount is not in force while the skill rests, so the upgrade leaves dish 1's price
		// unchanged.
		Assert.Equal(cost, node.mainData.getFoodCostByLogic(1));
	}

	[Fact]
	public void BoardPortraitOpensTheUpgradeWindow()
	{
		EducationNode node = OpenChefWindow();
		ChefData chef = ExtractFirstChef(node);
		Harness.Click(GameFixture.At("ChefWindow/adapterNode/closeButton"));
		Engine.RunSeconds(1);

		// Chef 1's icon on the board opens the same upgrade window as its cell in the list.
		Harness.Click(node.tableNode.cuttingBoardNode.GetChild("chefNode1"));
		Engine.RunSeconds(1);

		Assert.NotNull(GameFixture.Window<ChefUpgradeWindow>());
		Assert.Equal(node.mainData.getChefUIData(chef).name, ((GTextField)GameFixture.At(Upgrade + "/nameLabel")).text);
	}

	[Fact]
	public void ActivateRunsTheSkillThenItsCooldownAndSchedulesTheReminder()
	{
		EducationNode node = OpenChefWindow();
		ChefData chef = ExtractFirstChef(node);
		Harness.Click(GameFixture.At(List + "/1/iconNode"));
		Engine.RunSeconds(1);
		// Activating chef 1's skill pushes autoAttackMultipleData.expireTime later, so its value
		// before activation is kept.
		double autoBefore = node.mainData.autoAttackMultipleData.expireTime;

		Harness.Click(GameFixture.At(Upgrade + "/activateBtn"));
		Engine.RunSeconds(1);

		ActivateBtn btn = (ActivateBtn)GameFixture.At(Upgrade + "/activateBtn");
		Assert.Equal(ChefUseSkillStatus.Unlock, chef.useSkillData.status);
		Assert.Equal("effect", btn.status.selectedPage);
		Assert.True(node.mainData.autoAttackMultipleData.expireTime > autoBefore);
		// Exactly one ChefUseSkill reminder is scheduled. It is due when both the skill's run time
		// and its refresh time have passed.
		UTNotifications.ScheduledNotification reminder = UTNotifications.Manager.Instance.scheduled.Single(n => n.id == UTNotificationId.ChefUseSkill);
		Assert.Equal(chef.useSkillData.limitTime + chef.Config.useSkillConfig.refreshTime, reminder.triggerInSeconds);

		// A second tap while the skill runs does nothing.
		int end = chef.useSkillData.limitTargetTime;
		Harness.Click(btn);
		Assert.Equal(end, chef.useSkillData.limitTargetTime);

		// After the run the skill is in Refresh and the button shows cooldown. After the refresh
		// time the skill is Lock again and the button is back to normal.
		Engine.RunSeconds(chef.useSkillData.limitTime + 1);
		Assert.Equal(ChefUseSkillStatus.Refresh, chef.useSkillData.status);
		Assert.Equal("cooldown", btn.status.selectedPage);

		Engine.RunSeconds(chef.Config.useSkillConfig.refreshTime + 1);
		Assert.Equal(ChefUseSkillStatus.Lock, chef.useSkillData.status);
		Assert.Equal("normal", btn.status.selectedPage);
	}

	[Fact]
	public void TimedAndTapAttacksPlayThePortraitAndHealOnImpact()
	{
		EducationNode node = BootWithAllChefs();
		// Twenty seconds lets dishes fill the board and a boss arrive before any listening starts.
		Engine.RunSeconds(20);
		BossData boss = node.mainData.stageData.bossData;

		foreach (int id in new[] { 2, 3 })
		{
			SkeletonAnimation sa = Portrait(node, id);
			Assert.NotNull(sa);
			double before = 0, atImpact = -1;
			// Stores the boss health at the first impact event of the portrait's animation.
			// atImpact stays negative until that event fires.
			sa.state.Event += (entry, e) =>
			{
				if (e.ToString() == "impact" && atImpact < 0)
					atImpact = boss.currentHealth;
			};
			Engine.RunSeconds(3);
			// Waits up to 600 frames for the boss to become attackable.
			for (int f = 0; f < 600 && !node.unitMgr.boss.canBeAttacked; f++)
				Engine.RunFrame();
			// Chef 3 attacks on taps, so popups are closed and the tap button is clicked
			// tapAttack.count times.
			if (id == 3)
			{
				GameFixture.ClosePopups<IPopupWindow>();
				for (int i = 0; i < Chef(node, 3).tapAttack.count; i++)
					Harness.Click(node.tableNode.tapBtn);
			}
			// before holds the health from just before the frame that raised the impact, so a
			// working attack must leave atImpact below it.
			for (int f = 0; f < 600 && atImpact < 0; f++)
			{
				before = boss.currentHealth;
				Engine.RunFrame();
			}
			Assert.True(atImpact >= 0, "no impact from chef " + id);
			Assert.True(atImpact < before, "chef " + id + " impact dealt nothing");
		}
	}

	[Fact]
	public void CompoundChefMergesDishesByItself()
	{
		EducationNode node = BootWithAllChefs();
		Engine.RunSeconds(20);
		int before = node.unitMgr.foods.Length;
		// Merging needs at least two dishes of one id on the table.
		Assert.Contains(node.unitMgr.foods.Cast<Food>().GroupBy(f => f.foodData.id), g => g.Count() >= 2);

		ChefData chef = Chef(node, 4);
		// Runs just past the time left before chef 4's next merge, which is its compound time
		// minus the delay already counted.
		Engine.RunSeconds(chef.compound.time - chef.currentCompundDelay + 0.1f);

		// A merge shows either as a dish of id 2 or as fewer dishes than before.
		Assert.True(node.unitMgr.foods.Cast<Food>().Any(f => f.foodData.id == 2) || node.unitMgr.foods.Length < before);
	}

	[Fact]
	public void EachPassiveBonusKindChangesItsValue()
	{
		EducationNode node = GameFixture.BootPastTutorials();
		EducationData md = node.mainData;
		float interval = md.produceInterval;
		int offlineTime = md.offlineMaxTime;
		double price = md.getFoodCostByLogic(1);
		Assert.Equal(1f, md.chefOutputRate);
		Assert.Equal(1f, md.chefGoldRewardRate);
		Assert.Equal(1f, md.chefOfflineAddition);

		md.unlockingChef(8);
		md.addGem(5000);
		for (int i = 0; i < 8; i++)
			md.unlockChef();

		// The eight chefs together add 0.2 to the output, gold and offline rates. They also cut
		// the produce interval by a tenth, add an hour to the offline cap and register one timed,
		// one tap and one compound attack.
		Assert.Equal(1.2f, md.chefOutputRate, 4);
		Assert.Equal(interval * 0.9f, md.produceInterval, 4);
		Assert.Equal(1.2f, md.chefGoldRewardRate, 4);
		Assert.Equal(offlineTime + 3600, md.offlineMaxTime);
		Assert.Equal(1.2f, md.chefOfflineAddition, 4);
		Assert.Equal(price, md.getFoodCostByLogic(1));
		Assert.Single(md.chefTimeAttackDatas.ToArray);
		Assert.Single(md.chefTapAttackDatas.ToArray);
		Assert.Single(md.chefCompoundDatas.ToArray);

		// The buy discount holds only while chef 3's skill runs.
		ChefData buyChef = Chef(node, 3);
		buyChef.useSkillData.useSkillUnlock();
		// While the skill runs, prices drop by 10 percent, so a price of 100 becomes 90.
		Assert.Equal(price * 0.9, md.getFoodCostByLogic(1), 4);
		Engine.RunSeconds(buyChef.useSkillData.limitTime + 1);
		Assert.Equal(price, md.getFoodCostByLogic(1), 4);

		// Upgrading swaps the old level's bonus for the new one.
		md.upgardeChef(Chef(node, 5));
		// Going from the old level's bonus to the new one moves the interval from 0.9 to 0.85 of
		// the base, so a 10 s interval goes from 9 s to 8.5 s.
		Assert.Equal(interval * 0.85f, md.produceInterval, 4);
	}

	[Fact]
	public void ChefWindowCannotBeClosedWhileGuide11Runs()
	{
		GameFixture.BootPastTutorials();
		string file = Path.Combine(Environment.GetEnvironmentVariable("GAME_DATA_DIR"), "database", "guide.json");
		// Rewrites guide 11's saved record from complete to never triggered, so that the guide
		// runs again on this boot. The replacement only matches the exact serialized text.
		string json = File.ReadAllText(file).Replace("\"11\":{\"id\":11,\"triggerCount\":1,\"completeCount\":1,\"stepId\":0,\"complete\":true",
			"\"11\":{\"id\":11,\"triggerCount\":0,\"completeCount\":0,\"stepId\":0,\"complete\":false");
		File.WriteAllText(file, json);
		EducationNode node = GameFixture.BootToMainScene();
		// Reaching level 2 starts guide 11, and while that guide runs the chef window's close
		// button leaves the window open.
		node.mainData.addExp(20);
		Engine.RunSeconds(2);
		Assert.True(DataHandler<GuideDataHandler>.Instance.IsGuide11);

		Harness.Click(node.tableNode.chefBtn);
		Engine.RunSeconds(1);
		Harness.Click(GameFixture.At("ChefWindow/adapterNode/closeButton"));
		Engine.RunSeconds(1);
		Assert.NotNull(GameFixture.Window<ChefWindow>());
	}
}
