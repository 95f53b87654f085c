using FairyGUI;
using UnityEngine;

namespace EducationUI
{
	/// <summary>
	/// Root of the main scene's panel: the area background under the EducationNode.
	/// </summary>
	public partial class EducationAdapterNode : GComponent
	{
		public static EducationAdapterNode Instance { get; private set; }

		/// <summary>
		/// Instance is set and bgNode bound only once the children are built, after the main node's start
		/// tried to show the area background, so the background is shown again here. The boss node's
		/// collect button (a view child that BossNode does not bind) opens the collection book.
		/// </summary>
		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			Instance = this;
			mainNode.lateUpdateAreaUI();
			mainNode.bossNode.GetChild("collectBtn").onClick.Add(collectBtnEvent);
		}

		private void collectBtnEvent()
		{
			PopupManager.Instance.ShowWindow(new CollectWindow());
		}

		public override void Dispose()
		{
			if (Instance == this)
			{
				Instance = null;
			}
			base.Dispose();
		}
	}
}
