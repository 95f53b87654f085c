/*
 * Exercises the shop window, the upgrade offer, the gem store and the extra plate slot by clicking
 * scene paths built from the List, Upgrade, Products and Board prefixes, then checking gold, gems
 * and the dishes on plates. Boot(dish) raises the highest dish by repeatedly emptying the board,
 * making a reward pair of the current highest and merging it. Which shop rows ask for gold, gems
 * or an ad then follows from that dish. Dishes counts only foods on a plate. Purchase answers
 * arrive through a PurchaseResult post on NotificationCenter, and the static
 * StandInBilling.answerPaid flag is always restored after use.
 */
using System.Collections.Generic;
using System.Linq;
using EducationUI;
using FairyGUI;
using GameHTTP;
using GameLib.NotificationCenter;
using ShopUI;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using static GameFixture;

/// <summary>
/// The shop: buying dishes with gold, gems or an ad, the upgrade offer, the gem store and the extra
/// plate slot.
/// </summary>
public class ShopTests
{
	/// <summary>
	/// Path prefixes; a row index and a child name are appended, as in List + "1/gemBtn".
	/// </summary>
	const string List = "ShopWindow/ShopMainNode/adapterNode/mainNode/list/";
	const string Upgrade = "AdUpgradeFoodWindow/AdUpgradeFoodMainNode/adapterNode/";
	const string Products = "ShopProductWindow/ShopProductMainNode/adapterNode/mainNode/list/";
	const string Board = "EducationAdapterNode/mainNode/tableNode/cuttingBoardNode/";

	/// <summary>Past the tutorials, with the highest dish raised to DISH by merging pairs on the board.</summary>
	static EducationNode Boot(int dish)
	{
		EducationNode node = GameFixture.BootPastTutorials();
		// At most 20 rounds, each merging two dishes of the current highest id into the next, e.g.
		// from highest 2, Boot(4) takes two rounds; if the target is never reached, the Assert
		// below fails instead of looping on.
		for (int i = 0; i < 20 && node.mainData.currentMaxId < dish; i++)
		{
			int id = node.mainData.currentMaxId;
			// The board is emptied first, so the pair has free plates and Dishes finds only these
			// two of that id.
			EmptyPlates(node);
			node.unitMgr.createFoodByReward(id);
			node.unitMgr.createFoodByReward(id);
			List<Food> pair = Dishes(node).Where(f => f.foodData.id == id).ToList();
			// A new dish comes under its lid; once it has settled, a tap lifts the lid.
			Engine.RunSeconds(1);
			Harness.Click(pair[0].node);
			Harness.Click(pair[1].node);
			Engine.RunSeconds(0.5f);
			GObject target = pair[1].plate.node;
			// Half the size turned into global coordinates gives the plate centre for the drag.
			Vector2 centre = target.LocalToGlobal(target.size / 2);
			Harness.Drag(pair[0].node, centre.x, centre.y);
			Engine.RunSeconds(1);
			// Popups such as the new-dish window are closed so later clicks reach the table.
			GameFixture.ClosePopups<IPopupWindow>();
		}
		Assert.Equal(dish, node.mainData.currentMaxId);
		// The board is emptied again, so each test starts with free plates and known counts.
		EmptyPlates(node);
		return node;
	}

	static List<Food> Dishes(EducationNode node)
	{
		return node.unitMgr.foods.Cast<Food>().Where(f => f.plate != null).ToList();
	}

	static int Dishes(EducationNode node, int id)
	{
		return Dishes(node).Count(f => f.foodData.id == id);
	}

	/// <summary>What the trash does to each dish.</summary>
	static void EmptyPlates(EducationNode node)
	{
		foreach (Food food in Dishes(node))
		{
			Plate plate = food.plate;
			// The dish leaves unitMgr and its plate is cleared too; both are needed for the plate
			// to count as free.
			node.unitMgr.removeFood(food);
			plate.setFood(null);
		}
	}

	static void OpenShop()
	{
		Harness.Click(GameFixture.At("EducationAdapterNode/mainNode/tableNode/buyBtn"));
		// One second lets the shop window open before its rows are clicked.
		Engine.RunSeconds(1);
	}

	static FoodCellNode Cell(int index)
	{
		// The cast throws if the row path does not lead to a FoodCellNode.
		return (FoodCellNode)GameFixture.At(List + index);
	}

	static void Click(string path)
	{
		Harness.Click(GameFixture.At(path));
	}

	[Fact]
	public void AGoldBuyPutsTheDishOnAFreePlateAndTakesItsPrice()
	{
		EducationNode node = GameFixture.BootPastTutorials();
		OpenShop();
		double gold = node.mainData.getTotalGold;
		double price = node.mainData.getFoodCostByLogic(1);
		int dishes = Dishes(node, 1);

		// Row 0 is dish 1 for gold: its price is taken, one more dish 1 appears, and no notice
		// shows.
		Click(List + "0/buyBtn");

		Assert.Equal(gold - price, node.mainData.getTotalGold);
		Assert.Equal(dishes + 1, Dishes(node, 1));
		Assert.Null(Notice());
	}

	[Fact]
	public void TheShopListKeepsItsScrollPosition()
	{
		GameFixture.BootPastTutorials();
		OpenShop();
		((GList)GameFixture.At(List)).scrollPane.SetPosY(300, false);
		Click("ShopWindow/ShopMainNode/adapterNode/closeButton");
		Engine.RunSeconds(1);
		Assert.Null(GameFixture.Window<ShopWindow>());

		OpenShop();

		Assert.Equal(300, ((GList)GameFixture.At(List)).scrollPane.posY);
	}

	[Fact]
	public void AGemBuyPutsTheDishOnAFreePlateAndTakesTheGems()
	{
		EducationNode node = Boot(4);
		OpenShop();
		// With dish 4 the highest, dish 2 is offered for gems.
		Assert.Equal("gem", Cell(1).btnStatus.selectedPage);
		double gems = node.mainData.getTotalGem;
		double gold = node.mainData.getTotalGold;

		Click(List + "1/gemBtn");

		// The gem price of dish 2 is taken while gold stays as it was.
		Assert.Equal(gems - node.mainData.getFoodCostGem(2), node.mainData.getTotalGem);
		Assert.Equal(gold, node.mainData.getTotalGold);
		Assert.Equal(1, Dishes(node, 2));
	}

	[Fact]
	public void AnAdBuyBringsTheDishShowsItAndStartsTheCooldown()
	{
		EducationNode node = Boot(4);
		OpenShop();
		// Row 2, dish 3, is offered for an ad.
		Assert.Equal("ad", Cell(2).btnStatus.selectedPage);
		double gold = node.mainData.getTotalGold;

		Click(List + "2/adBtn");
		Engine.RunSeconds(1);

		Assert.Equal(1, Dishes(node, 3));
		Assert.Equal(gold, node.mainData.getTotalGold);
		FoodInfoWindow info = GameFixture.Window<FoodInfoWindow>();
		Assert.NotNull(info);
		Assert.Equal(node.mainData.getFoodUIData(3).name, info.mainNode.adapterNode.upgradeFoodNameLabel.text);
		// BuyFoodCountdown turns false after the ad buy and the row stops offering the ad; a
		// refused ad buy on a full table leaves it true.
		Assert.False(DataHandler<AdsDataHandler>.Instance.BuyFoodCountdown);
		Assert.NotEqual("ad", Cell(2).btnStatus.selectedPage);
	}

	[Fact]
	public void TheAdBuyComesBackWhenItsCooldownEnds()
	{
		Boot(4);
		OpenShop();
		Click(List + "2/adBtn");
		Engine.RunSeconds(1);
		// The cooldown comes from the ads config, in seconds.
		int cooldown = DataHandler<AdsDataHandler>.Instance.ConfigRoot.Config.BuyFoodLimitTime;

		// At 10 seconds before the cooldown ends, the row still offers no ad.
		Engine.RunSeconds(cooldown - 10);
		Assert.NotEqual("ad", Cell(2).btnStatus.selectedPage);

		// Fifteen seconds more, 5 past the end, bring the ad choice back.
		Engine.RunSeconds(15);
		Assert.Equal("ad", Cell(2).btnStatus.selectedPage);
	}

	[Fact]
	public void AGoldBuyOffersTheUpgradeWhoseAdBuysTheHigherDish()
	{
		EducationNode node = Boot(6);
		node.mainData.addGold(1000);
		OpenShop();
		double gold = node.mainData.getTotalGold;
		double gems = node.mainData.getTotalGem;

		// Dish 2, four below the highest, qualifies; the offer is dish 5.
		Click(List + "1/buyBtn");
		Engine.RunSeconds(1);
		AdUpgradeFoodWindow offer = GameFixture.Window<AdUpgradeFoodWindow>();
		Assert.NotNull(offer);
		// Gold is not taken yet while the offer is open.
		Assert.Equal(gold, node.mainData.getTotalGold);

		Click(Upgrade + "adBtn");
		// The video is loaded on demand, then watched (an auto-produced gold plate could also
		// bring dish 5 later, so this stops at the result).
		for (int i = 0; i < 60 && offer.mainNode.adapterNode.status.selectedPage != "result"; i++)
		{
			Engine.RunFrame();
		}

		// Dish 5 comes instead of dish 2, gold drops by dish 2's price, and gems are untouched.
		Assert.Equal(1, Dishes(node, 5));
		Assert.Equal(0, Dishes(node, 2));
		Assert.Equal(gold - node.mainData.getFoodCostByLogic(2), node.mainData.getTotalGold);
		Assert.Equal(gems, node.mainData.getTotalGem);
		Assert.Equal("result", offer.mainNode.adapterNode.status.selectedPage);
	}

	[Fact]
	public void TheUpgradeOffersGemsBuyTheHigherDishAndClosingBuysThePlainOneOnce()
	{
		EducationNode node = Boot(6);
		node.mainData.addGold(1000);
		OpenShop();
		Click(List + "1/buyBtn");
		double gems = node.mainData.getTotalGem;
		Click(Upgrade + "gemBtn");
		Assert.Equal(1, Dishes(node, 5));
		// The gem upgrade takes UpgradeCostKeyCount.Count gems.
		Assert.Equal(gems - DataHandler<AdsDataHandler>.Instance.UpgradeCostKeyCount.Count, node.mainData.getTotalGem);

		// A second Boot(6) checks the close path on a newly set up board.
		node = Boot(6);
		node.mainData.addGold(1000);
		OpenShop();
		double gold = node.mainData.getTotalGold;
		double price = node.mainData.getFoodCostByLogic(2);
		Click(List + "1/buyBtn");
		Click(Upgrade + "closeButton");
		Engine.RunSeconds(1);
		Assert.Null(GameFixture.Window<AdUpgradeFoodWindow>());
		Assert.Equal(1, Dishes(node, 2));
		Assert.Equal(0, Dishes(node, 5));
		// Compared to 3 decimal places.
		Assert.Equal(gold - price, node.mainData.getTotalGold, 3);

		// The offer is used up until its cooldown refills it: the next gold buy is plain.
		Click(List + "1/buyBtn");
		Engine.RunSeconds(1);
		Assert.Null(GameFixture.Window<AdUpgradeFoodWindow>());
		Assert.Equal(2, Dishes(node, 2));
	}

	[Fact]
	public void ClosingTheOfferAfterAGemUpgradeLeavesTheUpgradedDishAndTakesNoGold()
	{
		EducationNode node = Boot(6);
		node.mainData.addGold(1000);
		OpenShop();
		Click(List + "1/buyBtn");
		Click(Upgrade + "gemBtn");
		// After a gem upgrade the offer shows its result page, and closing it then takes no gold.
		Assert.Equal("result", GameFixture.Window<AdUpgradeFoodWindow>().mainNode.adapterNode.status.selectedPage);
		double gold = node.mainData.getTotalGold;

		Click(Upgrade + "closeButton");

		Assert.Equal(gold, node.mainData.getTotalGold);
		Assert.Equal(1, Dishes(node, 5));
		Assert.Equal(0, Dishes(node, 2));
		Engine.RunSeconds(1);
		Assert.Null(GameFixture.Window<AdUpgradeFoodWindow>());
	}

	[Fact]
	public void TooLittleGoldLeavesTheGoldButtonUntouchableAndTakesNothing()
	{
		EducationNode node = GameFixture.BootPastTutorials();
		// Spending the whole total leaves gold at 0, so the gold button cannot be touched.
		node.mainData.costGold(node.mainData.getTotalGold);
		OpenShop();
		int dishes = Dishes(node).Count;
		Assert.False(Cell(0).buyBtn.touchable);

		Click(List + "0/buyBtn");

		Assert.Null(Notice());
		Assert.Equal(0, node.mainData.getTotalGold);
		Assert.Equal(dishes, Dishes(node).Count);
	}

	[Fact]
	public void ALockedDishsRowHidesItsBuyButtonsSoATapTakesNothing()
	{
		EducationNode node = GameFixture.BootPastTutorials();
		node.mainData.addGold(100000);
		OpenShop();
		int dishes = Dishes(node).Count;
		double gold = node.mainData.getTotalGold;
		// Row 11 shows its lock page; its buy buttons are hidden, so Harness.Show lists no buyBtn
		// and the clicks change nothing.
		Assert.Equal("lock", Cell(11).btnStatus.selectedPage);

		Click(List + "11/buyBtn");
		Click(List + "11/gemBtn");

		Assert.Equal(gold, node.mainData.getTotalGold);
		Assert.Equal(dishes, Dishes(node).Count);
		Assert.DoesNotContain("buyBtn", Harness.Show(Cell(11)));
	}

	[Fact]
	public void AFullTableShowsTheNoticeAndTakesNothing()
	{
		EducationNode node = Boot(5);
		// Reward dish 1s fill every free plate.
		while (!node.unitMgr.getPlateFull())
		{
			node.unitMgr.createFoodByReward(1);
		}
		OpenShop();
		double gold = node.mainData.getTotalGold;
		double gems = node.mainData.getTotalGem;

		// Each of the three buy kinds shows the full-plates notice; a second between clicks lets
		// the notice clear.
		foreach (string button in new[] { "0/buyBtn", "1/gemBtn", "2/adBtn" })
		{
			Click(List + button);
			Assert.Equal("THE PLATES ARE FULL!", Notice());
			Engine.RunSeconds(1);
		}

		Assert.Equal(gold, node.mainData.getTotalGold);
		Assert.Equal(gems, node.mainData.getTotalGem);
		// BuyFoodCountdown stays true because the refused ad buy used nothing.
		Assert.True(DataHandler<AdsDataHandler>.Instance.BuyFoodCountdown);
		Assert.Null(GameFixture.Window<FoodInfoWindow>());
		Assert.Null(GameFixture.Window<AdUpgradeFoodWindow>());
	}

	[Fact]
	public void TooFewGemsOpenTheGemStoreAndBuyNothing()
	{
		EducationNode node = Boot(6);
		node.mainData.addGold(1000);
		// All gems are spent, so every gem price below is out of reach.
		node.mainData.costGem(node.mainData.getTotalGem);
		int plates = node.mainData.currentPlateCount;

		// The extra plate slot: its window stays open under the store, which a close takes away.
		Click(Board + "plateNode" + (plates + 1) + "/addBtn");
		Click("UnlockSlotWindow/UnlockSlotMainNode/adapterNode/mainNode/unlockBtn");
		Assert.NotNull(GameFixture.Window<ShopProductWindow>());
		Assert.NotNull(GameFixture.Window<UnlockSlotWindow>());
		// The plate count is unchanged, since the unlock was not paid.
		Assert.Equal(plates, node.mainData.currentPlateCount);
		GameFixture.ClosePopups<IPopupWindow>();

		// The shop's gem buy (dish 3, three below the highest).
		OpenShop();
		Click(List + "2/gemBtn");
		// Exactly one gem store window opens, and no dish 3 is bought.
		Assert.Single(GRoot.inst.GetChildren().OfType<ShopProductWindow>());
		Assert.Equal(0, Dishes(node, 3));
		GameFixture.Window<ShopProductWindow>().CloseAndDispose();

		// The upgrade offer's gem button.
		Click(List + "1/buyBtn");
		Click(Upgrade + "gemBtn");
		Assert.Single(GRoot.inst.GetChildren().OfType<ShopProductWindow>());
		// The offer stays on its offer page with no dish 5 made and the gems still at 0.
		Assert.Equal("offer", GameFixture.Window<AdUpgradeFoodWindow>().mainNode.adapterNode.status.selectedPage);
		Assert.Equal(0, Dishes(node, 5));
		Assert.Equal(0, node.mainData.getTotalGem);
	}

	[Fact]
	public void TheGemStoreListsTheGemPacksAndAnUnpaidPurchaseAddsNothing()
	{
		EducationNode node = GameFixture.BootPastTutorials();
		double gems = node.mainData.getTotalGem;

		Click("EducationAdapterNode/mainNode/bossNode/gemNode/addBtn");
		Engine.RunSeconds(1);
		// The store lists four packs; row 1 is titled "POUCH OF GEMS".
		Assert.Equal(4, ((GList)GameFixture.At(Products)).numItems);
		Assert.Equal("POUCH OF GEMS", ((GTextField)GameFixture.At(Products + "1/titleLabel")).text);

		Click(Products + "1");
		Engine.RunSeconds(1);

		CommonUI.SimpleAlertWindow alert = GameFixture.Window<CommonUI.SimpleAlertWindow>();
		Assert.NotNull(alert);
		// Without a paid answer the purchase ends in an alert containing "CANNOT CONNECT", and the
		// gems do not change.
		Assert.Contains("CANNOT CONNECT", alert.mainNode.adapterNode.contentNode.contentLabel.text);
		Assert.Equal(gems, node.mainData.getTotalGem);
	}

	[Fact]
	public void APaidPurchaseWaitsForTheServerWhoseAnswerAddsTheGems()
	{
		EducationNode node = GameFixture.BootPastTutorials();
		double gems = node.mainData.getTotalGem;
		Click("EducationAdapterNode/mainNode/bossNode/gemNode/addBtn");
		Engine.RunSeconds(1);
		// The flag is static, so the finally block resets it even if a click throws, keeping it
		// out of other tests.
		StandInBilling.answerPaid = true;
		try
		{
			Click(Products + "1");
			Engine.RunSeconds(1);
		}
		finally
		{
			StandInBilling.answerPaid = false;
		}
		// Paid, but the game's server, which confirms the receipt, is not to be had: no gems yet.
		Assert.Null(GameFixture.Window<CommonUI.SimpleAlertWindow>());
		Assert.Equal(gems, node.mainData.getTotalGem);

		// The server's confirmation of product 102, as IAPManager posts it.
		HTTPRequest request = new HTTPRequest("Shop", "buyProduct");
		request.userData = 102;
		NotificationCenter.Default.Post("PurchaseResult", request, new HTTPMessage(HTTPMessage.Code.OK, ""));

		// The posted OK answer alone adds the gems and opens the alert containing "BUY SUCCESS".
		Assert.Equal(gems + 330, node.mainData.getTotalGem);
		CommonUI.SimpleAlertWindow thanks = GameFixture.Window<CommonUI.SimpleAlertWindow>();
		Assert.NotNull(thanks);
		Assert.Contains("BUY SUCCESS", thanks.mainNode.adapterNode.contentNode.contentLabel.text);
	}

	[Fact]
	public void UnlockingASlotTakesTheGemsAndLaysOutOnePlateMore()
	{
		EducationNode node = GameFixture.BootPastTutorials();
		int plates = node.mainData.currentPlateCount;
		double gems = node.mainData.getTotalGem;
		int cost = node.mainData.currentBuyPlateGemCost;
		// Slot plates + 1 is the first one not yet unlocked.
		string slot = Board + "plateNode" + (plates + 1);

		Click(slot + "/addBtn");
		Engine.RunSeconds(1);
		Click("UnlockSlotWindow/UnlockSlotMainNode/adapterNode/mainNode/unlockBtn");
		Engine.RunSeconds(1);

		Assert.Null(GameFixture.Window<UnlockSlotWindow>());
		Assert.Equal(gems - cost, node.mainData.getTotalGem);
		Assert.Equal(plates + 1, node.mainData.currentPlateCount);
		// The unlocked slot turns to its unlock page with its add button hidden, the next slot
		// shows its own add button, and one more plate is unlocked.
		Assert.Equal("unlock", ((PlateNode)GameFixture.At(slot)).status.selectedPage);
		Assert.False(GameFixture.At(slot + "/addBtn").visible);
		Assert.True(GameFixture.At(Board + "plateNode" + (plates + 2) + "/addBtn").visible);
		Assert.Equal(plates + 1, node.unitMgr.plates.Cast<Plate>().Count(p => p.plateStatus == PlateStatus.Unlock));
	}
}
