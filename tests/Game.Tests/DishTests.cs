/*
 * Drives the dish table of the booted main scene with Harness clicks and drags and Engine time
 * steps, then reads the outcome from node.unitMgr and node.mainData. Boot goes past the tutorials
 * and runs one more second. Lay empties the board, places opened dishes of chosen ids on the first
 * unlocked plates and waits for their lids to lift. DragTo drops a dish on the centre of any
 * GObject. Foods leaves out dishes marked deleteLater, so a removed dish drops out of the counts
 * at once. Timed checks take their waits from produceInterval and config values, not fixed
 * seconds.
 */
using System;
using System.Linq;
using EducationUI;
using FairyGUI;
using UnityEngine;
using Xunit;
using static GameFixture;

/// <summary>
/// Dishes on the table (tap, production, lids, drag, new-dish reveal, exp, level, unlocks,
/// rate prompt, toasts), played through the booted main scene.
/// </summary>
public class DishTests
{
	/// <summary>
	/// Scene path of the table node; GameFixture.At resolves children such as tapBtn under it.
	/// </summary>
	const string Table = "EducationAdapterNode/mainNode/tableNode";

	static Food[] Foods(EducationNode node)
	{
		// A dish flagged deleteLater is left out, so removed dishes do not count.
		return node.unitMgr.foods.Cast<Food>().Where(f => !f.deleteLater).ToArray();
	}

	static Plate PlateOf(EducationNode node, int id)
	{
		// First throws when no plate has the id, so a wrong id fails the test at once.
		return node.unitMgr.plates.Cast<Plate>().First(p => p.plateData.id == id);
	}

	static Plate[] OpenPlates(EducationNode node)
	{
		// Only unlocked plates can hold a dish, so Lay and the drag tests pick from these.
		return node.unitMgr.plates.Cast<Plate>().Where(p => p.plateStatus == PlateStatus.Unlock).ToArray();
	}

	/// <summary>Clears the board and puts, on the first open plates, opened dishes of the given ids.</summary>
	static Food[] Lay(EducationNode node, params int[] ids)
	{
		// Each dish is removed from unitMgr and its plate is cleared as well; the plate may be
		// null, so it is checked first.
		foreach (Food f in Foods(node))
		{
			Plate p = f.plate;
			node.unitMgr.removeFood(f);
			if (p != null)
				p.setFood(null);
		}
		// One frame lets the removals settle before the open plates are read again.
		Engine.RunFrame();
		Plate[] plates = OpenPlates(node);
		for (int i = 0; i < ids.Length; i++)
			node.unitMgr.createFoodById(ids[i], FoodSource.Produce, plates[i]);
		Food[] made = plates.Take(ids.Length).Select(p => p.food).ToArray();
		// Half a second lets the new dishes settle under their lids before the taps that lift
		// them.
		Engine.RunSeconds(0.5f);
		foreach (Food f in made)
			Harness.Click(f.node);
		// Waits up to 3 seconds for every dish to stay and be draggable; the loop below then names
		// any dish that did not open.
		RunUntil(() => made.All(f => f.foodStatus == FoodStatus.Stay && f.node.draggable), 3);
		foreach (Food f in made)
			Assert.True(f.node.draggable, "dish " + f.foodData.id + " did not open");
		return made;
	}

	static void DragTo(Food food, GObject target)
	{
		// Centre comes from GameFixture through the static using; the drag ends on the target's
		// middle.
		Vector2 c = Centre(target);
		Harness.Drag(food.node, c.x, c.y);
		// One frame lets the game handle the drop before the caller checks it.
		Engine.RunFrame();
	}

	static EducationNode Boot()
	{
		EducationNode node = GameFixture.BootPastTutorials();
		Engine.RunSeconds(1);
		return node;
	}

	[Fact]
	public void TapSpeedsUpProductionAndCountsForTheMission()
	{
		EducationNode node = Boot();
		node.mainData.addExp(100);	// level 3 opens the missions
		Assert.True(node.mainData.missionGroup.isOpen);
		MissionData tapMission = node.mainData.missionDatas.First(m => m.config.type == MissionType.TapButton);
		int before = tapMission.currentCount;
		int foods = Foods(node).Length;
		// The count is taken again once a dish has been produced, so the three taps below are
		// measured from that point.
		RunUntil(() => Foods(node).Length > foods, 5);
		foods = Foods(node).Length;

		for (int i = 0; i < 3; i++)
			Harness.Click(GameFixture.At(Table + "/tapBtn"));
		Engine.RunFrame();

		// Three taps bring exactly one extra dish, while the tap mission counts all three.
		Assert.Equal(foods + 1, Foods(node).Length);
		Assert.Equal(before + 3, tapMission.currentCount);
	}

	[Fact]
	public void TapHurtsTheBossFromDishFive()
	{
		EducationNode node = Boot();
		// Two dish 4s merge into dish 5, raising currentMaxId to 5, the dish from which taps hurt
		// the boss.
		Food[] four = Lay(node, 4, 4);
		DragTo(four[0], four[1].plate.node);
		Assert.Equal(5, node.mainData.currentMaxId);
		RunUntil(() => Foods(node).Any(f => f.foodData.id == 5 && f.foodStatus == FoodStatus.Stay), 5);
		BossData boss = node.mainData.stageData.bossData;
		// Waits up to 10 seconds for the boss to be attackable, then closes any popup so the tap
		// reaches the button.
		RunUntil(() => node.unitMgr.boss.canBeAttacked, 10);
		GameFixture.ClosePopups<IPopupWindow>();
		double health = boss.currentHealth;

		Harness.Click(GameFixture.At(Table + "/tapBtn"));

		Assert.True(boss.currentHealth < health);
	}

	[Fact]
	public void TapsTriggerTheTapChefs()
	{
		EducationNode node = Boot();
		ChefData chef = ChefDataHandler.Instance.chefDatas[3];	// skill 3: an attack every 10 taps
		ChefDataHandler.Instance.unlockChef(chef);	// as EducationData.unlockChef does
		node.mainData.selectChef(chef, true);
		GObject tap = GameFixture.At(Table + "/tapBtn");

		for (int i = 0; i < 9; i++)
			Harness.Click(tap);
		// Nine taps count the chef up to 9; the tenth resets the counter to 0 as its attack fires.
		Assert.Equal(9, chef.currentTapAttackCount);
		Harness.Click(tap);

		Assert.Equal(0, chef.currentTapAttackCount);
	}

	[Fact]
	public void ProductionFillsFreePlatesAndStopsWhenFull()
	{
		EducationNode node = Boot();
		// Lay with no ids only empties the board.
		Lay(node);
		int plates = OpenPlates(node).Length;
		float interval = node.mainData.produceInterval;

		// One interval plus 0.2 seconds yields a single dish; plates + 3 more intervals, e.g. 9
		// with 6 plates, is more than enough to fill every open plate.
		Engine.RunSeconds(interval + 0.2f);
		Assert.Single(Foods(node));
		Engine.RunSeconds(interval * (plates + 3));

		Assert.Equal(plates, Foods(node).Length);
		// With every plate taken, production stops and the tap button reports full.
		Assert.True(node.unitMgr.getPlateFull());
		Assert.True(node.tableNode.tapBtn.isFull);
	}

	[Fact]
	public void EveryFifthCycleBringsAGoldPlateDish()
	{
		EducationNode node = Boot();
		Lay(node);
		float interval = node.mainData.produceInterval;

		// Four intervals and half a second bring no Reward dish; the fifth interval brings exactly
		// one.
		Engine.RunSeconds(interval * 4 + 0.5f);
		Assert.DoesNotContain(Foods(node), f => f.foodData.source == FoodSource.Reward);
		Engine.RunSeconds(interval);

		Assert.Single(Foods(node), f => f.foodData.source == FoodSource.Reward);
	}

	[Fact]
	public void TimedBatchesStopAtTheConfiguredTotal()
	{
		EducationNode node = Boot();
		FoodTimeProduceConfig cfg = node.mainData.currentFoodPropertyConfig.TimeProduce;

		// Delay * (Total + 2) + 1 seconds, e.g. 51 for Delay 10 and Total 3, runs two batches past
		// the total, so the stored counter must stop at Total.
		Engine.RunSeconds(cfg.Delay * (cfg.Total + 2) + 1);

		Assert.Equal(cfg.Total, Common.IntegerFromUserDefaults("FoodTimeProduceTotalCount"));
	}

	[Fact]
	public void ANewDishComesUnderALidThatATapOpens()
	{
		EducationNode node = Boot();
		Lay(node);
		// Waits up to 5 seconds for the first produced dish on the emptied board.
		RunUntil(() => Foods(node).Length == 1, 5);
		Food food = Foods(node)[0];
		Engine.RunSeconds(0.5f);
		Assert.Equal(FoodStatus.LOCK, food.foodStatus);
		Assert.False(food.node.draggable);
		Assert.Contains(node.tableNode.cuttingBoardNode.GetChildren(), c => c is FoodLidNode);
		// A dish still under its lid adds no output.
		Assert.Equal(0, node.mainData.getAllFoodOutputByLogic());

		// A tap and 1.5 seconds lift the lid, after which the dish adds output.
		Harness.Click(food.node);
		Engine.RunSeconds(1.5f);
		Assert.True(node.mainData.getAllFoodOutputByLogic() > 0);

		Assert.Equal(FoodStatus.Stay, food.foodStatus);
		Assert.True(food.node.draggable);
		Assert.DoesNotContain(node.tableNode.cuttingBoardNode.GetChildren(), c => c is FoodLidNode);
	}

	[Fact]
	public void AnUntouchedLidOpensAfterItsTimeout()
	{
		EducationNode node = Boot();
		Lay(node);
		RunUntil(() => Foods(node).Length == 1, 5);
		Food food = Foods(node)[0];
		// Still locked at 7 seconds and open by 10, so the lid's timeout falls between the two.
		Engine.RunSeconds(7);
		Assert.Equal(FoodStatus.LOCK, food.foodStatus);

		Engine.RunSeconds(3);

		Assert.Equal(FoodStatus.Stay, food.foodStatus);
		Assert.True(food.node.draggable);
	}

	[Fact]
	public void DragOntoAnEqualDishMergesAndAddsExp()
	{
		EducationNode node = Boot();
		Food[] two = Lay(node, 1, 1);
		Plate target = two[1].plate;
		double exp = node.mainData.userData.exp;

		// Two dish 1s merge into dish 2 on the target plate, and the exp grows by getFoodExp(2).
		DragTo(two[0], target.node);

		Assert.Equal(2, target.food.foodData.id);
		Assert.DoesNotContain(Foods(node), f => f == two[0] || f == two[1]);
		Assert.Equal(exp + node.mainData.getFoodExp(2), node.mainData.userData.exp);
	}

	[Fact]
	public void DragOntoAnEmptyPlateMovesTheDish()
	{
		EducationNode node = Boot();
		Food food = Lay(node, 1)[0];
		Plate from = food.plate;
		Plate to = OpenPlates(node).Last();

		DragTo(food, to.node);

		// A move updates both plates, the dish position and the target plate's foodInstanceId.
		Assert.Same(food, to.food);
		Assert.Null(from.food);
		Assert.Equal(to.node.xy, food.node.xy);
		Assert.Equal(food.foodData.instanceId, to.plateData.foodInstanceId);

		int toId = to.plateData.id, fromId = from.plateData.id;
		// One frame passes before the reboot that checks the move was stored.
		Engine.RunFrame();
		node = GameFixture.BootToMainScene();	// the move is saved: a reload puts it there again
		Plate again = PlateOf(node, toId);
		Assert.NotNull(again.food);
		Assert.Equal(1, again.food.foodData.id);
		Assert.Null(PlateOf(node, fromId).food);
	}

	[Fact]
	public void DragOntoAnotherDishSwaps_AlsoEqualTopDishes()
	{
		EducationNode node = Boot();
		Food[] d = Lay(node, 1, 2, 12, 12);
		Plate p0 = d[0].plate, p1 = d[1].plate, p2 = d[2].plate, p3 = d[3].plate;

		// Dish 1 onto dish 2 swaps them; the two dish 12s below also swap instead of merging, as
		// the id staying 12 shows.
		DragTo(d[0], p1.node);
		Assert.Same(d[1], p0.food);
		Assert.Same(d[0], p1.food);

		DragTo(d[2], p3.node);
		Assert.Same(d[3], p2.food);
		Assert.Same(d[2], p3.food);
		Assert.Equal(12, d[2].foodData.id);
	}

	[Fact]
	public void DragOntoTheTrashRemovesTheDish()
	{
		EducationNode node = Boot();
		Food food = Lay(node, 3)[0];
		Plate from = food.plate;

		// Dropped on the trash button, the dish leaves the board and its plate is empty.
		DragTo(food, node.tableNode.trashBtn);

		Assert.DoesNotContain(food, Foods(node));
		Assert.Null(from.food);
	}

	[Fact]
	public void DragElsewhereOrOntoALockedPlateGoesBack()
	{
		EducationNode node = Boot();
		Food food = Lay(node, 1)[0];
		Plate from = food.plate;
		Plate locked = node.unitMgr.plates.Cast<Plate>().First(p => p.plateStatus == PlateStatus.Lock);

		// The boss node is not a plate, so the dish goes back to its own plate and position.
		DragTo(food, node.bossNode);
		Assert.Same(food, from.food);
		Assert.Equal(from.node.xy, food.node.xy);

		// A locked plate refuses the dish and stays empty.
		DragTo(food, locked.node);
		Assert.Same(food, from.food);
		Assert.Null(locked.food);

		Plate free = OpenPlates(node).First(p => p.food == null);
		// A new dish is made on the free plate and starts under its lid.
		node.unitMgr.createFoodById(1, FoodSource.Produce, free);
		Engine.RunFrame();
		Assert.Equal(FoodStatus.LOCK, free.food.foodStatus);
		DragTo(food, free.node);	// a dish still under its lid takes neither a merge nor a swap
		Assert.Same(food, from.food);
		Assert.Equal(1, free.food.foodData.id);
	}

	[Fact]
	public void AMergeToANewHighestDishOpensMergeFoodWindowWhichCloses()
	{
		EducationNode node = Boot();
		// Four dish 1s: the first merge makes dish 2, a new highest, which opens MergeFoodWindow.
		Food[] d = Lay(node, 1, 1, 1, 1);
		DragTo(d[0], d[1].plate.node);
		MergeFoodWindow win = GameFixture.Window<MergeFoodWindow>();
		Assert.NotNull(win);
		// One second before closing and one after let the window open and then go away.
		Engine.RunSeconds(1);

		Harness.Click(win.mainNode.adapterNode.closeButton);
		Engine.RunSeconds(1);
		Assert.Null(GameFixture.Window<MergeFoodWindow>());

		DragTo(d[2], d[3].plate.node);	// dish 2 again: no longer new
		Assert.Null(GameFixture.Window<MergeFoodWindow>());
	}

	[Fact]
	public void ExpRaisesTheLevelAndUnlocksShowTheirButtons()
	{
		EducationNode node = Boot();
		Assert.Equal(1, node.mainData.userData.userLevel);
		Assert.False(node.tableNode.chefBtn.visible);

		Food[] d = Lay(node, 3, 3);
		// After the merge the level is 2 and the exp bar label reads "LV.2".
		DragTo(d[0], d[1].plate.node);	// dish 4: 20 exp, level 2 unlocks the chef

		Assert.Equal(2, node.mainData.userData.userLevel);
		Assert.Equal("LV.2", node.bossNode.userExpBar.levelLabel.text);
		Assert.True(UnlockSystemDataHandler.Instance.isSystemUnlocked("chef"));
		// The chef button shows a second after the unlock.
		Engine.RunSeconds(1);
		Assert.True(node.tableNode.chefBtn.visible);
	}

	[Fact]
	public void TheRatePromptComesOnceFromDishNine()
	{
		EducationNode node = Boot();
		// Two dish 8s merge into dish 9; its MergeFoodWindow is closed before the rate prompt
		// appears.
		Food[] d = Lay(node, 8, 8);
		DragTo(d[0], d[1].plate.node);
		Engine.RunSeconds(1);
		Harness.Click(GameFixture.Window<MergeFoodWindow>().mainNode.adapterNode.closeButton);
		Engine.RunSeconds(2);

		RateWindow rate = GameFixture.Window<RateWindow>();
		Assert.NotNull(rate);
		// popupRateWindowCount is 1 after the first prompt.
		Assert.Equal(1, StatDataHandler.Instance.popupRateWindowCount);
		Harness.Click(rate.mainNode.adapterNode.mainNode.star3);
		Harness.Click(rate.mainNode.adapterNode.mainNode.rateBtn);
		Engine.RunSeconds(1);
		Assert.Null(GameFixture.Window<RateWindow>());

		// A later merge to dish 10 brings no prompt, and the count stays at 1.
		d = Lay(node, 9, 9);
		DragTo(d[0], d[1].plate.node);
		Engine.RunSeconds(3);
		Assert.Null(GameFixture.Window<RateWindow>());
		Assert.Equal(1, StatDataHandler.Instance.popupRateWindowCount);
	}
}
