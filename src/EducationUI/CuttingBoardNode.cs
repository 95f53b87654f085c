using FairyGUI;
using UnityEngine;

namespace EducationUI
{
	/// <summary>
	/// The board with the plate slots plateNode1..plateNode12 (the Plate units take their nodes from
	/// here by name) and the chef icons chefNode1..chefNode10.
	/// </summary>
	public partial class CuttingBoardNode : GComponent
	{
		private PlateNode[] _plateNodes;
		private int _plateCount;
		private bool _guideHide;

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			_plateNodes = new PlateNode[]
			{
				plateNode1, plateNode2, plateNode3, plateNode4, plateNode5, plateNode6,
				plateNode7, plateNode8, plateNode9, plateNode10, plateNode11, plateNode12,
			};
			foreach (var node in _plateNodes)
			{
				node.addBtn.onClick.Add(addPlateEvent);
			}
		}

		/// <summary>
		/// Shows the first plateCount slots, and also the first locked slot after the unlocked ones,
		/// whose "+" offers the next slot. Unlocked slots show page "unlock", the others "lock".
		/// Slots past the saved plates stay hidden.
		/// </summary>
		public void UpdateView(int plateCount)
		{
			_plateCount = plateCount;
			var datas = PlateDataHandler.Instance.plateDatas;
			int firstLocked = -1;
			for (int i = 0; i < datas.Length; i++)
			{
				if (datas[i].status != PlateStatus.Unlock)
				{
					firstLocked = i;
					break;
				}
			}
			for (int i = 0; i < _plateNodes.Length; i++)
			{
				var node = _plateNodes[i];
				if (i >= datas.Length)
				{
					node.visible = false;
					continue;
				}
				bool unlocked = datas[i].status == PlateStatus.Unlock;
				node.status.selectedPage = unlocked ? "unlock" : "lock";
				node.addBtn.visible = i == firstLocked && !_guideHide;
				node.visible = i < plateCount || i == firstLocked;
				if (_guideHide && !unlocked)
				{
					node.visible = false;
				}
			}
		}

		/// <summary>
		/// During the first guide only the unlocked plates show; the "+" slots are hidden.
		/// </summary>
		public void GuideUpdateHide()
		{
			_guideHide = true;
			if (_plateCount > 0)
			{
				UpdateView(_plateCount);
			}
		}

		public void GuideUpdateShow()
		{
			_guideHide = false;
			if (_plateCount > 0)
			{
				UpdateView(_plateCount);
			}
		}

		/// <summary>
		/// The "+" of a locked slot: the window names the stage that brings the next slot.
		/// </summary>
		private void addPlateEvent()
		{
			var mainData = EducationNode.Instance.mainData;
			int level = PlateDataHandler.Instance.getUnlockLevel(mainData.currentPlateCount + 1);
			var win = new UnlockSlotWindow(level);
			PopupManager.Instance.ShowWindow(win);
		}
	}
}
