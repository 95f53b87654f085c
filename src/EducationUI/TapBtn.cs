using FairyGUI;
using UnityEngine;

namespace EducationUI
{
	/// <summary>
	/// The cook button. Its bar shows the production progress, page "full" of status when every
	/// plate is taken, and the auto-tap icon while an "autoAttack" multiplier runs.
	/// </summary>
	public partial class TapBtn : GButton
	{
		private bool _isFull;
		private ResourceMultipleData _multipleData;

		public bool isFull
		{
			get { return _isFull; }
			set
			{
				_isFull = value;
				status.selectedPage = _isFull ? "full" : "normal";
			}
		}

		/// <summary>
		/// value is the progress in percent (0-100), remainTime the seconds left to the next dish.
		/// </summary>
		public void updateView(float value, float remainTime)
		{
			iconNode.bar.value = value;
			timeLabel.text = remainTime > 0f ? Mathf.CeilToInt(remainTime) + "s" : string.Empty;
		}

		/// <summary>
		/// Every fifth automatic dish is a gold plate; the icon turns gold while it is coming.
		/// </summary>
		public void goldReloadView(bool isGold)
		{
			iconNode.status.selectedPage = isGold ? "gold" : "normal";
		}

		public void setResourceMultipleData(ResourceMultipleData multipleData)
		{
			_multipleData = multipleData;
			bool active = _multipleData != null && !_multipleData.isExpired;
			iconNode.bar.autoTapIcon.visible = active;
			multipleLabel.text = active ? "x" + _multipleData.multiple : string.Empty;
		}

		public void touchAniEvent()
		{
			touchAni.Play();
		}
	}
}
