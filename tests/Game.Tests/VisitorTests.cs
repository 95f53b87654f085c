using System;
using System.Linq;
using System.Reflection;
using EducationUI;
using FairyGUI;
using UnityEngine;
using Xunit;
using static GameFixture;

/// <summary>
/// Visitors and rewards (gourmet offers, the free gem gift, the interstitial banner, the
/// reward window, the boost timers), played on the shipped config.
/// </summary>
public class VisitorTests
{
	const string Board = "EducationAdapterNode/mainNode/tableNode/cuttingBoardNode/";
	const string Offer = "GastronomeWindow/GastronomeMainNode/adapterNode/";

	static Food[] Foods(EducationNode node)
	{
		return node.unitMgr.foods.OfType<Food>().Where(f => !f.deleteLater && f.plate != null
			&& f.foodStatus == FoodStatus.Stay).ToArray();
	}

	/// <summary>
	/// Boots past the tutorials and merges dishes on the board, the way the player drags them,
	/// until the given dish is reached. The setup runs before the first merge.
	/// </summary>
	static EducationNode BootWithDish(int foodId, Action setup = null)
	{
		EducationNode node = GameFixture.BootPastTutorials();
		if (setup != null)
			setup();
		RunUntil(() =>
		{
			if (node.mainData.currentMaxId >= foodId)
				return true;
			var pair = Foods(node).GroupBy(f => f.foodData.id).Where(g => g.Count() > 1)
				.OrderByDescending(g => g.Key).FirstOrDefault();
			if (pair != null)
			{
				Food[] two = pair.Take(2).ToArray();
				Harness.Drag(two[0].node, Centre(two[1].plate.node).x, Centre(two[1].plate.node).y);
			}
			GameFixture.ClosePopups<MergeFoodWindow>();
			return false;
		}, 120, "dish " + foodId);
		GameFixture.ClosePopups<MergeFoodWindow>();
		Engine.RunSeconds(1);
		return node;
	}

	/// <summary>Drags the lowest dishes into the trash until a plate stays free.</summary>
	static void FreePlates(EducationNode node, int count)
	{
		GObject trash = node.tableNode.trashBtn;
		foreach (Food f in Foods(node).OrderBy(f => f.foodData.source == FoodSource.Reward).ThenBy(f => f.foodData.id).Take(count))
			Harness.Drag(f.node, Centre(trash).x, Centre(trash).y);
	}

	/// <summary>Waits for a unit of the kind to sit on a plate, freeing plates for it.</summary>
	static T WaitForVisitor<T>(EducationNode node, Func<T> find, float seconds) where T : Unit
	{
		RunUntil(() =>
		{
			if (find() != null)
				return true;
			if (node.unitMgr.getUnusedPlate() == null)
				FreePlates(node, 2);
			return false;
		}, seconds, typeof(T).Name);
		return find();
	}

	static object Field(object obj, string name)
	{
		return obj.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
	}

	[Fact]
	public void AGourmetComesAndItsFreeOfferIsServedThroughTheBanner()
	{
		EducationNode node = BootWithDish(3);
		Gourmet gourmet = WaitForVisitor(node, node.unitMgr.getGourmet, 10);
		Assert.Equal(GourmetStatus.StayPrepare, Field(node.mainData, "_gourmetStatus"));
		int foods = node.unitMgr.foods.Length;

		Harness.Click(gourmet.node);
		Engine.RunSeconds(1);
		Assert.NotNull(GameFixture.Window<GastronomeWindow>());
		Assert.Equal("gourmet", GameFixture.At("EducationAdapterNode/mainNode/rightBtnList/list/0/cellNode").asCom.GetController("status").selectedPage);
		Assert.True(node.mainData.pauseObject.result);
		Assert.Equal(GourmetStatus.Stay, Field(node.mainData, "_gourmetStatus"));

		Harness.Click(GameFixture.At(Offer + "mainNode/adsBtn"));
		RunUntil(() => GameFixture.Window<InterstitialWindow>() != null, 2, "the banner");
		Assert.Equal("goldPlate", GameFixture.At("InterstitialWindow/InterstitialMainNode/adapterNode/mainNode").asCom.GetController("status").selectedPage);
		RunUntil(() => GameFixture.Window<InterstitialWindow>() == null, 10, "the banner to end");

		Assert.Equal(1, DataHandler<GourmetDataHandler>.Instance.freeCount);
		Assert.False(node.mainData.pauseObject.result);
		// The three gold-plate dishes (the free reward at dish 3 is three of dish 2) come as plates
		// free up.
		RunUntil(() =>
		{
			FreePlates(node, 1);
			return node.unitMgr.foods.OfType<Food>().Count(f => f.foodData.source == FoodSource.Reward && f.foodData.id == 2) >= 3;
		}, 5, "the gold-plate dishes");
		Assert.Equal(0, node.rightBtnList.list.numItems);
	}
	/// <summary>Waits for the next visitor, taps it, and returns its offer window.</summary>
	static GastronomeWindow OpenNextGourmet(EducationNode node)
	{
		Gourmet gourmet = WaitForVisitor(node, node.unitMgr.getGourmet, 90);
		Harness.Click(gourmet.node);
		Engine.RunSeconds(1);
		return GameFixture.Window<GastronomeWindow>();
	}

	static double Gems()
	{
		return DataHandler<ResourceDataHandler>.Instance.GetCacheData((int)ResourceId.GEM).count;
	}

	static void WaitForBanner()
	{
		RunUntil(() => GameFixture.Window<InterstitialWindow>() != null, 3, "the banner");
		RunUntil(() => GameFixture.Window<InterstitialWindow>() == null, 10, "the banner to end");
	}

	[Fact]
	public void OnceTheFreeVisitIsUsedAnAdOrGemsPayForTheOffer()
	{
		EducationNode node = BootWithDish(3, () =>
		{
			DataHandler<GourmetDataHandler>.Instance.freeCount = 1;
			// Gems pay for an offer from the gourmet config's stage on (the gem button's page); this save is at stage 1.
			typeof(GourmetConfigGather).GetProperty("stage").SetValue(DataHandler<GourmetDataHandler>.Instance.gourmetConfig, 1);
		});

		// First visitor, gold plates: the ad is watched to the end.
		Assert.NotNull(OpenNextGourmet(node));
		Assert.Equal(1, GameFixture.At(Offer + "mainNode/adsBtn").asCom.GetController("showAdStatus").selectedIndex);
		Harness.Click(GameFixture.At(Offer + "mainNode/adsBtn"));
		WaitForBanner();
		RunUntil(() => node.unitMgr.foods.OfType<Food>().Count(f => f.foodData.source == FoodSource.Reward) >= 4
			|| FreePlatesAndFalse(node), 5, "the ad's gold plates");

		// Second visitor, a gold multiplier: paid with gems.
		double gems = Gems();
		Assert.NotNull(OpenNextGourmet(node));
		Harness.Click(GameFixture.At(Offer + "mainNode/getBtn"));
		WaitForBanner();
		Engine.RunSeconds(1);
		Assert.Equal(gems - 10, Gems());
		Assert.False(node.mainData.gourmetMultipleData.isExpired);
		Assert.Equal(2f, node.mainData.multipleGold);
		Assert.Equal("multiple", node.tableNode.plantDamageInfoNode.GetController("status").selectedPage);

		// Third visitor: too few gems opens the gem store and takes nothing.
		node.mainData.costGem(Gems());
		Assert.NotNull(OpenNextGourmet(node));
		Harness.Click(GameFixture.At(Offer + "mainNode/getBtn"));
		Engine.RunSeconds(1);
		Assert.NotNull(GameFixture.Window<ShopProductWindow>());
		Assert.NotNull(GameFixture.Window<GastronomeWindow>());
		Assert.Null(GameFixture.Window<InterstitialWindow>());
	}

	static bool FreePlatesAndFalse(EducationNode node)
	{
		FreePlates(node, 1);
		return false;
	}
	[Fact]
	public void AnOfferClosedUntakenWaitsInTheSideButtonUntilTheVisitorLeaves()
	{
		EducationNode node = BootWithDish(3);
		Assert.NotNull(OpenNextGourmet(node));
		Harness.Click(GameFixture.At(Offer + "closeButton"));
		Engine.RunSeconds(1);
		Assert.Null(GameFixture.Window<GastronomeWindow>());
		Assert.False(node.mainData.pauseObject.result);
		RightButton side = node.GetRightButtonByGourmet();
		Assert.Equal(RightPlayedStatus.ShowInEnd, side.uidata.rightPlayedStatus);

		// The side button opens the same offer again.
		Harness.Click(GameFixture.At("EducationAdapterNode/mainNode/rightBtnList/list/0"));
		Engine.RunSeconds(1);
		Assert.NotNull(GameFixture.Window<GastronomeWindow>());
		Harness.Click(GameFixture.At(Offer + "closeButton"));

		// Unserved, the visitor leaves when its stay is over, and its button with it.
		Engine.RunSeconds(DataHandler<GourmetDataHandler>.Instance.gourmetConfig.stayTime);
		Assert.Equal(GourmetStatus.Prepare, Field(node.mainData, "_gourmetStatus"));
		Assert.Null(node.GetRightButtonByGourmet());
		Assert.Equal(0, DataHandler<GourmetDataHandler>.Instance.freeCount);
	}
	[Fact]
	public void TheFreeGemGiftGivesItsGemsForAnAdInTheRewardWindow()
	{
		EducationNode node = BootWithDish(4);
		FreeGemGift gift = WaitForVisitor(node, node.unitMgr.getFreeGemGift, 10);
		Harness.Click(gift.node);
		Engine.RunSeconds(1);
		Assert.Equal("gem", GameFixture.At(Offer + "mainNode/rewardIconNode").asCom.GetController("iconStatus").selectedPage);
		double gems = Gems();

		Harness.Click(GameFixture.At(Offer + "mainNode/adsBtn"));
		Engine.RunSeconds(1);
		Assert.Null(GameFixture.Window<GastronomeWindow>());
		Assert.NotNull(GameFixture.Window<RewardGetWindow>());
		GObject item = GameFixture.At("RewardGetWindow/RewardGetMainNode/adapterNode/mainNode/list/0");
		// The first gift follows the reward sequence: 10 gems.
		Assert.Equal("+10", item.asCom.GetChild("countLabel").text);
		Assert.Equal(gems + 10, Gems());
		Assert.Equal(1, DataHandler<FreeGemGiftDataHandler>.Instance.claimCount);

		Harness.Click(GameFixture.At("RewardGetWindow/RewardGetMainNode/adapterNode/mainNode/getBtn"));
		Engine.RunSeconds(2);
		Assert.Null(GameFixture.Window<RewardGetWindow>());
		Assert.Equal((gems + 10).ToString(), GameFixture.At("EducationAdapterNode/mainNode/bossNode/gemNode/countLabel").text);
		Assert.Null(node.GetRightButtonByFreeGemGift());
	}
	/// <summary>Opens the offer of a configured visitor the way its side button does.</summary>
	static void TakeFreeOffer(string type)
	{
		GourmetConfig config = DataHandler<GourmetDataHandler>.Instance.gourmetConfig.list.First(c => c.type == type);
		PopupManager.Instance.ShowWindow(new GastronomeWindow(config));
		Engine.RunSeconds(1);
		Harness.Click(GameFixture.At(Offer + "mainNode/adsBtn"));
		WaitForBanner();
		Engine.RunFrame();
	}

	[Fact]
	public void AnAutoTapVisitTapsForItsTimeAndTheTapButtonShowsIt()
	{
		EducationNode node = BootWithDish(3);
		ResourceMultipleData auto = node.mainData.autoAttackMultipleData;
		int taps = 0;
		auto.onExpireCallByInterval += (ResourceMultipleData d, ref bool ok) => taps++;

		TakeFreeOffer("autoAttack");
		Assert.False(auto.isExpired);
		Assert.True(node.tableNode.tapBtn.iconNode.bar.autoTapIcon.visible);
		Engine.RunSeconds(10);
		// The free offer takes the ad values: a tap every 0.5 s for 60 s.
		Assert.InRange(taps, 19, 21);

		Engine.RunSeconds(51);
		Assert.True(auto.isExpired);
		Assert.False(node.tableNode.tapBtn.iconNode.bar.autoTapIcon.visible);
		int done = taps;
		Engine.RunSeconds(5);
		Assert.Equal(done, taps);
	}

	[Fact]
	public void AGoldMultiplierDoublesGoldOutlivesARestartAndRunsOut()
	{
		EducationNode node = BootWithDish(3);
		TakeFreeOffer("multipleGold");
		Assert.Equal(2f, node.mainData.multipleGold);
		double gold = node.mainData.getRealGold;
		node.mainData.addGold(10, true);
		Assert.Equal(gold + 20, node.mainData.getRealGold);

		// The boost is saved with its end time: after a restart it still runs and shows.
		Engine.RunSeconds(20);
		node = GameFixture.BootToMainScene();
		Engine.RunSeconds(1);
		Assert.Equal(2f, node.mainData.multipleGold);
		Assert.Equal("multiple", node.tableNode.plantDamageInfoNode.GetController("status").selectedPage);

		// (Each start takes the wall clock again, so what is left is read from the boost.)
		Engine.RunSeconds((float)node.mainData.gourmetMultipleData.remainTime + 1);
		Assert.True(node.mainData.gourmetMultipleData.isExpired);
		Assert.Equal(1f, node.mainData.multipleGold);
		Assert.Equal("normal", node.tableNode.plantDamageInfoNode.GetController("status").selectedPage);
	}

	[Fact]
	public void AProduceVisitDeliversItsCountOfDishesThenEnds()
	{
		EducationNode node = BootWithDish(3);
		ResourceMultipleData produce = node.mainData.gourmetProduceMultipleData;
		int delivered = 0;
		produce.onExpireCallByInterval += (ResourceMultipleData d, ref bool ok) => delivered++;

		TakeFreeOffer("produce");
		Assert.Equal(5, produce.intervalCount);
		RunUntil(() => produce.isExpired || FreePlatesAndFalse(node), 15, "the deliveries");
		Assert.Equal(5, delivered);
		Assert.Equal(0, DataHandler<GourmetDataHandler>.Instance.produceIntervalCount);
	}

	[Fact]
	public void TheVisitorStepsThroughItsStatesOnTheConfiguredTimes()
	{
		EducationNode node = GameFixture.BootPastTutorials();
		// Locked: the visitor polls.
		Engine.RunSeconds(3);
		Assert.Equal(GourmetStatus.Check, Field(node.mainData, "_gourmetStatus"));

		node = BootWithDish(3);
		Gourmet gourmet = WaitForVisitor(node, node.unitMgr.getGourmet, 5);
		Harness.Click(gourmet.node);
		Engine.RunSeconds(1);
		Harness.Click(GameFixture.At(Offer + "mainNode/adsBtn"));
		Engine.RunFrame();
		// Served: Over, then Prepare, which waits the interval before the next visitor.
		Assert.Equal(GourmetStatus.Prepare, Field(node.mainData, "_gourmetStatus"));
		float interval = DataHandler<GourmetDataHandler>.Instance.gourmetConfig.interval;
		Engine.RunSeconds(interval - 5);
		Assert.Equal(GourmetStatus.Prepare, Field(node.mainData, "_gourmetStatus"));
		Assert.Null(node.unitMgr.getGourmet());
		WaitForVisitor(node, node.unitMgr.getGourmet, 15);
		Assert.Equal(GourmetStatus.StayPrepare, Field(node.mainData, "_gourmetStatus"));

		// A restart starts over with the full interval once the system is unlocked.
		node = GameFixture.BootToMainScene();
		Assert.Equal(GourmetStatus.Prepare, Field(node.mainData, "_gourmetStatus"));
	}

	[Fact]
	public void TheFreeGiftStopsAtItsDailyLimitAndComesBackNextDay()
	{
		FreeGemGiftDataHandler gifts = null;
		EducationNode node = BootWithDish(4, () =>
		{
			gifts = DataHandler<FreeGemGiftDataHandler>.Instance;
			gifts.claimCount = gifts.freeGemGiftConfig.claimLimitCount;
			gifts.lastRefreshClaimTime = NTPManger.Instance.doubleTime;
		});
		Engine.RunSeconds(10);
		FreePlates(node, 2);
		Engine.RunSeconds(2);
		Assert.Null(node.unitMgr.getFreeGemGift());
		Assert.False(node.mainData.canUpdateFreeGemGift);

		// The same day keeps the count; a claim made yesterday resets it.
		node.mainData.checkRefreshFreeGemGift();
		Assert.Equal(gifts.freeGemGiftConfig.claimLimitCount, gifts.claimCount);
		gifts.lastRefreshClaimTime = NTPManger.Instance.doubleTime - 24 * 3600;
		node.mainData.checkRefreshFreeGemGift();
		Assert.Equal(0, gifts.claimCount);
		WaitForVisitor(node, node.unitMgr.getFreeGemGift, 5);
	}
}
