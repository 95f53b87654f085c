using FairyGUI;
using UnityEngine;

namespace EducationUI
{
	/// <summary>
	/// One side button. Tapping it opens the window of its kind: the turntable (system id 1), the
	/// missions (system id 2), or the gourmet or free gem gift offer in GastronomeWindow.
	/// </summary>
	public partial class RightButton : GButton
	{
		private const int TurntableId = 1;
		private const int MissionId = 2;

		public RightButtonUIData uidata;

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			onClick.Add(clickEvent);
		}

		/// <summary>
		/// Shows the button for uidata. A button told to leave (LeaveStart) plays leaveAni, then
		/// reports LeaveEnd and asks EducationNode to drop its data.
		/// </summary>
		public void reloadView()
		{
			if (uidata == null)
			{
				return;
			}
			cellNode.status.selectedPage = pageName;
			if (uidata.objectConfig != null)
			{
				cellNode.iconNode.url = uidata.objectConfig.FullUrl;
			}
			tipsNode.visible = uidata.type == RightBtnType.System && uidata.id == MissionId
				&& EducationNode.Instance != null && EducationNode.Instance.mainData.hadMissionTips;

			if (uidata.rightPlayedStatus == RightPlayedStatus.LeaveStart)
			{
				var data = uidata;
				touchable = false;
				leaveAni.Play(() =>
				{
					data.rightPlayedStatus = RightPlayedStatus.LeaveEnd;
					if (EducationNode.Instance != null)
					{
						EducationNode.Instance.UpdateDisappearRightButtonUIData(data.id);
					}
				});
			}
			else
			{
				touchable = true;
			}
		}

		private string pageName
		{
			get
			{
				if (uidata.type == RightBtnType.Gourmet)
				{
					return "gourmet";
				}
				if (uidata.type == RightBtnType.FreeGemGift)
				{
					return "freeGem";
				}
				return uidata.id == TurntableId ? "turntable" : "mission";
			}
		}

		private void clickEvent()
		{
			if (uidata == null || uidata.rightPlayedStatus == RightPlayedStatus.LeaveStart
				|| uidata.rightPlayedStatus == RightPlayedStatus.LeaveEnd)
			{
				return;
			}
			if (uidata.type == RightBtnType.Gourmet)
			{
				PopupManager.Instance.ShowWindow(new GastronomeWindow(uidata.gourmetConfig, false));
			}
			else if (uidata.type == RightBtnType.FreeGemGift)
			{
				PopupManager.Instance.ShowWindow(new GastronomeWindow(uidata.freeGemGiftConfig, false));
			}
			else if (uidata.id == TurntableId)
			{
				PopupManager.Instance.ShowWindow(new TurntableWindow());
			}
			else if (uidata.id == MissionId)
			{
				PopupManager.Instance.ShowWindow(new MissionWindow());
			}
		}
	}
}
