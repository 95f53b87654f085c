using System.Collections.Generic;
using FairyGUI;

namespace TurntableUI
{
	/// <summary>
	/// One slot of the wheel; it shows the first reward of the slot's list.
	/// </summary>
	public partial class TurntableCellNode : GComponent
	{
		public void reloadData(List<ObjectKeyCount> rewards)
		{
			if (rewards == null || rewards.Count == 0)
			{
				iconNode.url = null;
				countLabel.text = string.Empty;
				return;
			}
			ObjectKeyCount reward = rewards[0];
			ObjectConfig config = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(reward.Key);
			iconNode.url = config != null ? config.FullUrl : null;
			countLabel.text = "x" + ObjectConvert.toMPString(reward.Count);
		}
	}
}
