using FairyGUI;
using UnityEngine;

namespace MissionUI
{
	/// <summary>
	/// One mission: its progress, its gem reward and a button. The button claims a completed
	/// mission's gems; on an unfinished tap or buy mission it leads to the tap button or the shop.
	/// </summary>
	public partial class MissionCellNode : GComponent
	{
		public MissionWindow window;

		private MissionData _data;

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			btn.onClick.Add(btnEvent);
		}

		public void reloadData(MissionData data)
		{
			_data = data;
			if (_data == null)
			{
				return;
			}
			nameLabel.text = string.Format(Common.LocalizedStringForKey(_data.config.name), _data.count);
			bar.max = _data.count;
			bar.value = Mathf.Min(_data.currentCount, _data.count);
			bar.countLabel.text = Mathf.Min(_data.currentCount, _data.count) + "/" + _data.count;
			rewardNode.countLabel.text = ObjectConvert.toMPString(_data.config.gem);

			string page = "uncomplete";
			if (_data.status == MissionStatus.Complete)
			{
				page = "complete";
			}
			else if (_data.status == MissionStatus.Claim)
			{
				page = "claim";
			}
			status.selectedPage = page;
			btn.status.selectedPage = page;
		}

		private void btnEvent()
		{
			if (_data == null)
			{
				return;
			}
			if (_data.status == MissionStatus.Complete)
			{
				var node = EducationUI.EducationNode.Instance;
				node.mainData.claimMissionReward(_data);
				reloadData(_data);
				node.updateRightButtonUI();
			}
			else if (_data.status == MissionStatus.Uncomplete && window != null)
			{
				if (_data.config.type == MissionType.TapButton)
				{
					window.gotoTabBtn();
				}
				else if (_data.config.type == MissionType.BuyPlants)
				{
					window.gotoShop();
				}
			}
		}
	}
}
