/*
 * Plays 40 seconds past the tutorials, records the gold count, the sorted dish ids and the stage,
 * then boots the main scene again and expects all three unchanged. The ids are sorted so that
 * plate order does not matter.
 */
using System.Linq;
using EducationUI;
using UnityEngine;
using Xunit;

public class MainSceneTests
{
	[Fact]
	public void ANewStartComesBackToTheSavedGoldDishesAndStage()
	{
		EducationNode node = GameFixture.BootPastTutorials();
		Engine.RunSeconds(40);
		ResourceData gold = DataHandler<ResourceDataHandler>.Instance.GetCacheData(node.mainData.currentEventData.goldKey);
		double count = gold.count;
		int[] foods = node.unitMgr.foods.Select(f => ((Food)f).foodData.id).OrderBy(id => id).ToArray();
		int stage = node.mainData.stageData.stage;
		// Gold above zero makes the comparison after the reload meaningful.
		Assert.True(count > 0);

		node = GameFixture.BootToMainScene();

		Assert.Equal(count, DataHandler<ResourceDataHandler>.Instance.GetCacheData(node.mainData.currentEventData.goldKey).count);
		Assert.Equal(foods, node.unitMgr.foods.Select(f => ((Food)f).foodData.id).OrderBy(id => id).ToArray());
		Assert.Equal(stage, node.mainData.stageData.stage);
	}
}
