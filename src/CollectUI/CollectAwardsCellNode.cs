/*
 * Fills one newspaper award cell from a NewspaperData and the EducationData that holds collect
 * rewards, then lets the player claim it. reloadView writes the labels and the reward icon, then
 * picks the status page from the newspaper status and the claimed flag. It keeps both objects so
 * that claimEvent can claim through EducationData and redraw with the same pair. A tap does
 * nothing until reloadView has run, because claimEvent returns while _data is null.
 */
using FairyGUI;

namespace CollectUI
{
	/// <summary>
	/// One newspaper award in the collection book. Page "lock" until the newspaper is unlocked,
	/// then "unlock" with a claim button until its reward is taken, then "claimed".
	/// </summary>
	public partial class CollectAwardsCellNode : GComponent
	{
		private NewspaperData _data;
		private EducationData _mainData;

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			claimBtn.onClick.Add(claimEvent);
		}

		public void reloadView(NewspaperData data, EducationData mainData)
		{
			_data = data;
			_mainData = mainData;

			cellNode1.titleLabel.text = string.Format(Common.LocalizedStringForKey("No.{0}"), data.id);
			cellNode2.textLabel.text = string.Format(Common.LocalizedStringForKey("No.{0}"), data.id);

			ObjectKeyCount reward = mainData.getCollectReward(data.collectKey);
			if (reward != null)
			{
				ObjectConfig config = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(reward.Key);
				iconNode.url = config.FullUrl;
				countLabel.text = "+" + reward.Count;
				cellNode1.descLabel.text = Common.LocalizedStringForKey(config.Title);
			}
			else
			{
				iconNode.url = null;
				countLabel.text = string.Empty;
				cellNode1.descLabel.text = string.Empty;
			}

			if (data.status == NewspaperStatus.Lock || data.status == NewspaperStatus.None)
			{
				status.selectedPage = "lock";
			}
			else if (mainData.hasClaimCollectReward(data.collectKey))
			{
				status.selectedPage = "claimed";
			}
			else
			{
				status.selectedPage = "unlock";
			}
			// The button shows only on page "unlock" and only when there is a reward, so an
			// unlocked newspaper without a reward stays on "unlock" but cannot be claimed.
			claimBtn.visible = status.selectedPage == "unlock" && reward != null;
		}

		private void claimEvent()
		{
			if (_data == null || status.selectedPage != "unlock")
			{
				return;
			}
			_mainData.claimCollectReward(_data.collectKey);
			reloadView(_data, _mainData);
		}
	}
}
