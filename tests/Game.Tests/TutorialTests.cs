/*
 * Plays the tutorials from fresh saves through the player's own clicks, text input and drags,
 * reading progress from GuideDataHandler's current guide and step and from the guide layer's
 * dialog. PlayGuide1 walks guide 1 step by step and is the starting point for the later tests.
 * Those tests then hand control to Play, a loop that each simulated second does what the current
 * step asks or, with no guide up, closes the top window and now and then merges dishes. Steps are
 * matched by their instance names, and restarts through GameFixture.BootToMainScene keep the save,
 * which the persistence tests rely on.
 */
using System;
using System.Linq;
using EducationUI;
using FairyGUI;
using UnityEngine;
using Xunit;

/// <summary>
/// The tutorials: guides 1-13 from a fresh start, run by the player's own clicks and drags.
/// </summary>
public class TutorialTests
{
	/// <summary>
	/// A property rather than a cached field, so it returns whatever instance DataHandler holds at
	/// the moment of each read.
	/// </summary>
	static GuideDataHandler Guides
	{
		get { return DataHandler<GuideDataHandler>.Instance; }
	}

	static GuideUI.GuideNodeLayer Layer
	{
		get { return Global.Instance.GuideLayer; }
	}

	/// <summary>
	/// Null when no guide runs or the guide has no current step, so comparisons with step names are
	/// false between guides.
	/// </summary>
	static string Step
	{
		get
		{
			GuideData g = Guides.CurrentGuideData;
			return g == null || g.GuideCurrentStep == null ? null : g.GuideCurrentStep.Config.InstanceName;
		}
	}

	/// <summary>
	/// Null unless both the layer and its NPC dialog are visible, so Assert.Contains fails instead
	/// of reading a hidden label.
	/// </summary>
	static string DialogText
	{
		get { return Layer.visible && Layer.npcDialogNode.visible ? Layer.npcDialogNode.npcTextNode.npcLabel.text : null; }
	}

	static GTextInput NameInput
	{
		get { return Layer.npcDialogNode.npcTextNode.inputLabel; }
	}

	static IPopupWindow Win(string name)
	{
		return SingletonData<PopupManager>.Instance.GetWindow(name);
	}

	/// <summary>
	/// Clicks the touch mask that covers the screen during a guide step, then waits 1.5 s for the
	/// next step's text to begin.
	/// </summary>
	static void TapMask()
	{
		Harness.Click(GameFixture.At("GuideNodeLayer/touchGuideNode"));
		Engine.RunSeconds(1.5f);
	}

	/// <summary>
	/// Drops the dish on the centre of the target dish's node in stage coordinates, then waits 1.5
	/// s for the merge to settle.
	/// </summary>
	static void DragOnto(Food food, Food onto)
	{
		Vector2 c = onto.node.LocalToGlobal(onto.node.size / 2);
		Harness.Drag(food.node, c.x, c.y);
		Engine.RunSeconds(1.5f);
	}

	/// <summary>Drags one dish onto an equal one, as the player merges.</summary>
	static void MergeAPair(EducationNode node)
	{
		// Only dishes that have data and sit in a plate count. The first draggable dish with an
		// equal id is dropped on its twin and the method returns, so a call makes one merge at
		// most, and none when there is no pair.
		Food[] foods = node.unitMgr.foods.OfType<Food>().Where(f => f.foodData != null && f.foodStatus == FoodStatus.IN_PLATE).ToArray();
		foreach (Food a in foods)
			foreach (Food b in foods)
				if (a != b && a.foodData.id == b.foodData.id && a.node.draggable)
				{
					DragOnto(a, b);
					return;
				}
	}

	/// <summary>Fresh save, through guide 1 the way the player does it.</summary>
	static EducationNode PlayGuide1()
	{
		// A new save folder makes guide 1 start at its first step after three seconds.
		GameFixture.NewSave();
		EducationNode node = GameFixture.BootToMainScene();
		Engine.RunSeconds(3);
		Assert.Equal("Guide1GuideStep1", Step);
		Assert.Contains("HELLO", DialogText);
		// Until guide 1 ends, the HUD is hidden.
		Assert.False(node.tableNode.tapBtn.visible);
		Assert.False(node.bossNode.settingBtn.visible);
		TapMask();
		Assert.Equal("NPCDialogueInputStep", Step);
		// Harness.Input types the name into the dialog's input, and the greeting then repeats it
		// verbatim.
		Harness.Input(NameInput, "Bob's Diner");
		Engine.RunSeconds(1);
		Assert.Contains("WELCOME, CHEF Bob's Diner!", DialogText);
		TapMask();
		Assert.Contains("KITCHEN GOING", DialogText);
		TapMask();
		Engine.RunSeconds(1);
		Assert.Equal("Guide1GuideStep2", Step);
		Assert.Contains("TAP ITS LID", DialogText);
		// Foods 0 and 1 are the two covered dishes: each click lifts a lid, and the two seconds
		// let the dialog move on.
		Harness.Click(node.unitMgr.foods[0].node);
		Engine.RunSeconds(2);
		Assert.Contains("ANOTHER ONE", DialogText);
		Harness.Click(node.unitMgr.foods[1].node);
		Engine.RunSeconds(2);
		Assert.Equal("Guide1GuideStep3", Step);
		// The gesture points at the second dish: drag it onto the first.
		Assert.True(Layer.guideGesture.visible);
		DragOnto((Food)node.unitMgr.foods[1], (Food)node.unitMgr.foods[0]);
		Assert.Equal("Guide1GuideStep4", Step);
		// The close button works once the window's show animation is over.
		Engine.RunSeconds(2);
		Harness.Click(GameFixture.At("MergeFoodWindow/adapterNode/closeButton"));
		Engine.RunSeconds(2);
		Assert.Equal("Guide1GuideStep5", Step);
		Assert.Contains("TAP THE BUTTON", DialogText);
		TapMask();
		Assert.Equal("Guide1GuideStep6", Step);
		// Three taps on the tap button finish guide 1's last step.
		for (int i = 0; i < 3; i++)
			Harness.Click(GameFixture.At("EducationAdapterNode/mainNode/tableNode/tapBtn"));
		Engine.RunSeconds(1);
		return node;
	}

	[Fact]
	public void Guide1_FreshStart_RunsByThePlayersClicks_ThenTheHudShows()
	{
		EducationNode node = PlayGuide1();

		Assert.True(Guides.GetGuideComplete(1));
		Assert.False(Guides.IsGuide1);
		Assert.False(Layer.visible);
		Assert.True(node.bossNode.settingBtn.visible);
		Assert.True(node.tableNode.buyBtn.visible);
		// currentMaxId 2 is the dish made by the guide's merge.
		Assert.Equal(2, node.mainData.currentMaxId);
	}

	[Fact]
	public void TheLeftObliqueGesturePointsNextToItsTarget_AsTheLeftOneDoes()
	{
		GameFixture.NewSave();
		EducationNode node = GameFixture.BootToMainScene();
		Engine.RunSeconds(3);
		GObject tapBtn = node.tableNode.tapBtn;
		// The plain left gesture's position after PointToTarget is the reference. It must be off
		// zero, so the equality below cannot hold merely because both gestures were left unplaced.
		Layer.PlayGesturesNode(GesturesTypeString.Left);
		Layer.PointToTarget(tapBtn, tapBtn, node.tableNode.guideNode, false);
		Vector2 left = Layer.guideGesture.xy;
		Assert.NotEqual(Vector2.zero, left);

		// The oblique variant, pointed at the same target, must land on the same spot.
		Layer.PlayGesturesNode(GesturesTypeString.LeftOblique);
		Layer.PointToTarget(tapBtn, tapBtn, node.tableNode.guideNode, false);
		Assert.Equal(left, Layer.guideGesture.xy);
	}

	[Fact]
	public void Guide1_AsksForTheRestaurantsName_RefusesABadWordOrALongOne_AndGreetsTheChefByAGoodOne()
	{
		GameFixture.NewSave();
		GameFixture.BootToMainScene();
		Engine.RunSeconds(3);
		TapMask();
		Assert.Equal("NPCDialogueInputStep", Step);
		GameBaseUserData user = DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData;

		// A refused word shows the ServerErrorKey5 notice at once, keeps the input step and leaves
		// the name empty.
		Harness.Input(NameInput, "damn diner");
		Assert.Equal(Common.LocalizedStringForKey("ServerErrorKey5"), GameFixture.Notice());
		Engine.RunSeconds(1);
		Assert.Equal(string.Empty, user.restaurantName);
		Assert.Equal("NPCDialogueInputStep", Step);
		Assert.Contains("WHAT IS YOUR RESTAURANT CALLED", Layer.npcDialogNode.npcTextNode.inputNpcLabel.text);

		// The thirty-character name is refused as well.
		Harness.Input(NameInput, "a name much longer than twenty");
		Engine.RunSeconds(1);
		Assert.Equal(string.Empty, user.restaurantName);

		Harness.Input(NameInput, "Bob's Diner");
		Engine.RunSeconds(1);
		Assert.Equal("Bob's Diner", user.restaurantName);
		Assert.StartsWith("WELCOME, CHEF Bob's Diner!", DialogText);
	}

	[Fact]
	public void CompletedGuide1_StaysCompletedAcrossStarts()
	{
		PlayGuide1();

		// The restart keeps the save, so guide 1 must not start over and the merged dish stays.
		EducationNode node = GameFixture.BootToMainScene();
		Engine.RunSeconds(3);

		Assert.True(Guides.GetGuideComplete(1));
		Assert.NotEqual("Guide1GuideStep1", Step);
		Assert.True(node.bossNode.settingBtn.visible);
		Assert.Equal(2, node.mainData.currentMaxId);
	}

	[Fact]
	public void BeforeGuide1Completes_ANewStartResetsTheFoodAndStartsGuide1Again()
	{
		GameFixture.NewSave();
		EducationNode node = GameFixture.BootToMainScene();
		Engine.RunSeconds(3);
		TapMask();
		Harness.Input(NameInput, "Bob's Diner");
		Engine.RunSeconds(1);
		TapMask();
		TapMask();
		Engine.RunSeconds(1);
		Harness.Click(node.unitMgr.foods[0].node);
		Engine.RunSeconds(2);
		Harness.Click(node.unitMgr.foods[1].node);
		Engine.RunSeconds(2);
		// The run stops right after guide 1's merge, before its later steps complete it.
		DragOnto((Food)node.unitMgr.foods[1], (Food)node.unitMgr.foods[0]);
		Assert.Equal(2, DataHandler<FoodDataHandler>.Instance.currentMaxId);

		// Restarting before completion replays guide 1 from its first step and resets the dishes
		// below dish 2.
		node = GameFixture.BootToMainScene();
		Engine.RunSeconds(3);

		Assert.False(Guides.GetGuideComplete(1));
		Assert.Equal("Guide1GuideStep1", Step);
		Assert.True(DataHandler<FoodDataHandler>.Instance.currentMaxId < 2);
	}

	/// <summary>
	/// Does what the guide on screen asks (the tapped lid, the dragged pair, the button the gesture
	/// points at, the mask under a dialog); with no guide up it closes windows and, when asked,
	/// merges now and then. Returns the ids of the guides seen.
	/// </summary>
	static System.Collections.Generic.List<int> Play(EducationNode node, int seconds, bool merge, Func<bool> until)
	{
		var seen = new System.Collections.Generic.List<int>();
		// One iteration per simulated second, with until checked before each one, so seconds is an
		// upper bound on the run.
		for (int t = 0; t < seconds && !until(); t++)
		{
			GuideData g = Guides.CurrentGuideData;
			Window top = SingletonData<PopupManager>.Instance.GetTopWindow() as Window;
			if (g == null)
			{
				// With no guide up, any top window is closed through its CloseBtnEvent, called
				// dynamically because the window type varies. With no window up, a merge is made
				// every eighth second, at t = 7, 15, 23 and so on.
				if (top != null)
					((dynamic)top).CloseBtnEvent();
				else if (merge && t % 8 == 7)
					MergeAPair(node);
				Engine.RunSeconds(1);
				continue;
			}
			// Each guide id is recorded once, in the order it was first seen.
			if (!seen.Contains(g.GuideConfig.Id))
				seen.Add(g.GuideConfig.Id);
			GObject target = null;
			// Each named step maps to the control its guide points at. Steps not named here fall
			// to the default, which taps the mask once the NPC text has finished showing.
			switch (Step)
			{
				case "Guide2GuideStep1": case "Guide3GuideStep1": target = node.tableNode.buyBtn; break;
				case "Guide2GuideStep2":
					// The shop cell whose food id equals Guide2GuideStep2.targetFoodId supplies
					// the buy button the guide waits for.
					target = ((ShopUI.ShopMainNode)Win("ShopMainNode").MainNode).adapterNode.mainNode.list.GetChildren()
						.OfType<ShopUI.FoodCellNode>().First(c => c.foodId == Guide2GuideStep2.targetFoodId).buyBtn;
					break;
				// Guide 4 targets the dish getActivateFood returns, or nothing when it returns
				// none yet.
				case "Guide4GuideStep1": target = node.unitMgr.getActivateFood() != null ? node.unitMgr.getActivateFood().node : null; break;
				// Guide 5 is answered by a merge rather than a click, so target stays null.
				case "Guide5GuideStep1": MergeAPair(node); break;
				case "Guide6GuideStep1": case "Guide10GuideStep1": case "Guide13GuideStep1": target = node.tableNode.tapBtn; break;
				case "Guide7GuideStep1": target = node.bossNode.worldMapBtn; break;
				case "Guide7GuideStep2": target = ((WorldMapUI.WorldMapMianNode)Win("WorldMapMianNode").MainNode).adapterNode.areaBtn1; break;
				case "Guide8GuideStep2": target = node.getLeftButtonById(1); break;
				case "Guide8GuideStep4": target = ((TurntableUI.TurntableMainNode)Win("TurntableMainNode").MainNode).adapterNode.mainNode.adBtn; break;
				case "Guide9GuideStep1": target = node.bossNode.fightBtn; break;
				case "Guide11GuideStep2": target = node.tableNode.chefBtn; break;
				case "Guide11GuideStep3":
					target = ((ChefUI.ChefMainNode)Win("ChefMainNode").MainNode).adapterNode.mainNode.listNode.list.GetChildren()
						.OfType<ChefUI.ExtractButton>().First();
					break;
				case "Guide12GuideStep2": target = node.getLeftButtonById((int)RoomBtnIdEnum.BOSS); break;
				default:
					NPCGuideStep npc = g.GuideCurrentStep as NPCGuideStep;
					if (npc != null && npc.TextStatus == NPCGuideStepStatus.ShowTextEnd)
						Harness.Click(Layer.touchGuideNode);
					break;
			}
			// The loop makes one guided click per second at most.
			if (target != null)
				Harness.Click(target);
			Engine.RunSeconds(1);
		}
		return seen;
	}

	[Fact]
	public void LaterGuides_ComeWithTheirTriggers_AndFollowingThemCompletesThem()
	{
		EducationNode node = PlayGuide1();

		// Gold (guide 2), the idle timers (4, 5), the chef, mission and turntable unlocks (11, 12, 8),
		// the fifth dish (10) and the second area through StageSwitchWindow (7).
		int[] expected = { 2, 4, 5, 7, 8, 10, 11, 12 };
		// Play stops as soon as every expected guide is complete, or after 900 simulated seconds.
		var seen = Play(node, 900, true, () => expected.All(Guides.GetGuideComplete));

		Assert.Equal(new int[0], expected.Where(id => !Guides.GetGuideComplete(id)).ToArray());
		// Guide 2 must come first, except that guide 4 may come before it.
		Assert.Equal(2, seen[0] == 4 ? seen[1] : seen[0]);
		// A current guide must not be left guiding while already complete.
		Assert.False(Guides.IsGuiding && Guides.CurrentGuideData.Complete);
	}

	[Fact]
	public void Guide9_ComesWhenTheBossTimesOut_AndTheFightButtonEndsIt()
	{
		EducationNode node = PlayGuide1();

		// With merging off, play goes on until guide 9's first step is current.
		Play(node, 600, false, () => Step == "Guide9GuideStep1");
		Assert.Equal("Guide9GuideStep1", Step);
		Engine.RunSeconds(2);
		Assert.Contains("FIGHT", DialogText);
		// While guide 9 is up, the fight button is not touchable.
		Assert.False(node.bossNode.fightBtn.touchable);

		Harness.Click(node.bossNode.fightBtn);
		Engine.RunSeconds(1);

		// Once the click has completed the guide, the fight button is touchable again.
		Assert.True(Guides.GetGuideComplete(9));
		Assert.True(node.bossNode.fightBtn.touchable);
	}

	[Fact]
	public void IdleHints3And6_ComeWhilePlatesAreFree_AndTheTouchesTheyAskForEndThem()
	{
		EducationNode node = PlayGuide1();
		Play(node, 300, true, () => Guides.GetGuideComplete(2) && !Guides.IsGuiding);
		// Guide 5 has the player merge up to the third dish, which guide 6 waits for.
		Play(node, 60, false, () => false);
		// Before the rounds begin, dish 3 must be reached and guide 3 must not yet be complete.
		Assert.Equal(3, node.mainData.currentMaxId);
		Assert.False(Guides.GetGuideComplete(3));

		// Both need free plates and an idle player (TouchRule's 3 s and 5 s timers); each comes twice.
		for (int round = 0; round < 10 && !(Guides.GetGuideComplete(3) && Guides.GetGuideComplete(6)); round++)
		{
			// Each round drags up to three draggable dishes onto the trash to free plates, then
			// leaves eight seconds of guide play for the idle hints; at most ten rounds run.
			Vector2 trash = node.tableNode.trashBtn.LocalToGlobal(node.tableNode.trashBtn.size / 2);
			foreach (Food f in node.unitMgr.foods.OfType<Food>().Where(f => f.node.draggable).Take(3).ToArray())
			{
				Harness.Drag(f.node, trash.x, trash.y);
				Engine.RunSeconds(0.2f);
			}
			Play(node, 8, false, () => false);
		}

		Assert.True(Guides.GetGuideComplete(3));
		Assert.True(Guides.GetGuideComplete(6));
	}

	[Fact]
	public void Guide13_ComesFromTheMissionWindowsTapMission_AndATapCountsIt()
	{
		EducationNode node = PlayGuide1();
		Play(node, 900, true, () => Guides.GetGuideComplete(12) && !Guides.IsGuiding);
		// Left button 2 opens the mission window, which is looked up by the name MissionMainNode.
		Harness.Click(node.getLeftButtonById(2));
		Engine.RunSeconds(1);
		MissionWindow missions = (MissionWindow)Win("MissionMainNode");

		// Item 0 is the unfinished "tap the button" mission: its button leads to the tap button.
		Harness.Click(missions.mainNode.adapterNode.mainNode.list.GetChildAt(0).asCom.GetChild("btn"));
		Engine.RunSeconds(2);
		Assert.Equal("Guide13GuideStep1", Step);
		Assert.Contains("TAP THIS BUTTON", DialogText);
		Harness.Click(node.tableNode.tapBtn);
		Engine.RunSeconds(2);

		Assert.False(Guides.IsGuiding);
		// Guide 13 is shown three times before it counts as completed.
		Assert.Equal(1, DictionaryConvert.intValue(Guides.GetGuideData(13), "completeCount", 0));
		Assert.False(Guides.GetGuideComplete(13));
	}
}
