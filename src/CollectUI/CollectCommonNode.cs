/*
 * Lays out one event's dishes in a list, with one cell for each food id from 1 to
 * config.MaxFoodId, and sizes itself so the title band and all the rows fit. reloadView stores the
 * EventData that itemRenderer and clickItemEvent read, so it must run before the list renders.
 * Each cell's state comes from historyFoodId and the shared EducationNode.Instance.mainData. A
 * click on a claimable cell claims through mainData and re-renders only that cell.
 */
using FairyGUI;
using UnityEngine;

namespace CollectUI
{
	/// <summary>
	/// The dishes of one event in the collection book: a title band (170 high) and rows of five
	/// CollectIemNode cells (246 high), as CollectWindow's scrolling assumes. A dish reached but not
	/// yet claimed shows page "claim"; tapping it claims its collect reward.
	/// </summary>
	public partial class CollectCommonNode : GComponent
	{
		private const float TitleHeight = 170f;
		private const float ItemHeight = 246f;
		private const int RowCount = 5;

		private EventData _eventData;

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			list.itemRenderer = itemRenderer;
			list.onClickItem.Add(clickItemEvent);
		}

		public void reloadView(EventData eventData)
		{
			_eventData = eventData;
			titleNode.titleLabel.text = eventData.uiData != null ? eventData.uiData.name : string.Empty;
			int count = eventData.config.MaxFoodId;
			list.numItems = count;
			// A partial row counts as a whole one: 12 dishes give ceil(12 / 5) = 3 rows, so the
			// list is 738 high and the node 908.
			int rows = Mathf.CeilToInt((float)count / RowCount);
			list.height = rows * ItemHeight;
			height = TitleHeight + rows * ItemHeight;
		}

		private void itemRenderer(int index, GObject obj)
		{
			var cell = obj as CollectIemNode;
			// List indexes start at 0 and food ids start at 1, so index 0 shows food 1; the config
			// key is foodKey followed by the id.
			int foodId = index + 1;
			var mainData = EducationUI.EducationNode.Instance.mainData;
			string foodKey = _eventData.foodKey;

			ObjectConfig config = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(foodKey + foodId);
			cell.iconNode.url = config != null ? config.FullUrl : null;
			cell.levelLabel.text = foodId.ToString();
			ObjectKeyCount reward = mainData.getFoodCollectReward(foodKey, foodId);
			cell.countLabel.text = reward != null ? "+" + reward.Count : string.Empty;
			cell.data = foodId;

			if (foodId > _eventData.historyFoodId)
			{
				cell.status.selectedPage = "lock";
			}
			else if (mainData.hasClaimFoodCollectReward(foodKey, foodId))
			{
				cell.status.selectedPage = "claimed";
			}
			else
			{
				cell.status.selectedPage = "claim";
			}
		}

		private void clickItemEvent(EventContext context)
		{
			var cell = context.data as CollectIemNode;
			if (cell == null || _eventData == null || cell.status.selectedPage != "claim")
			{
				return;
			}
			int foodId = (int)cell.data;
			var mainData = EducationUI.EducationNode.Instance.mainData;
			if (mainData.claimFoodCollectReward(_eventData.foodKey, foodId))
			{
				itemRenderer(foodId - 1, cell);
			}
		}
	}
}
