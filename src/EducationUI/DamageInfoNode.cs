/*
 * Shows the current resource multiplier and counts its seconds down. A one-second FairyGUI timer
 * redraws the label until the multiplier expires or the node is disposed.
 */
using FairyGUI;
using UnityEngine;

namespace EducationUI
{
	/// <summary>
	/// Output label of the table. While a gourmet multiplier runs it shows "xN" and the seconds left.
	/// </summary>
	public partial class DamageInfoNode : GLabel
	{
		private ResourceMultipleData _multipleData;

		public void setResourceMultipleData(ResourceMultipleData multipleData)
		{
			_multipleData = multipleData;
			reloadMultipleView();
			// Removing the timer before adding it keeps one timer per node when the data is set
			// again.
			Timers.inst.Remove(onTick);
			if (_multipleData != null && !_multipleData.isExpired)
			{
				Timers.inst.Add(1f, 0, onTick);
			}
		}

		private void onTick(object param)
		{
			reloadMultipleView();
			if (_multipleData == null || _multipleData.isExpired)
			{
				Timers.inst.Remove(onTick);
			}
		}

		private void reloadMultipleView()
		{
			if (_multipleData == null || _multipleData.isExpired)
			{
				status.selectedPage = "normal";
				multipleLabel.text = string.Empty;
				timeLabel.text = string.Empty;
				return;
			}
			status.selectedPage = "multiple";
			multipleLabel.text = "x" + _multipleData.multiple;
			// Seconds round up, so 2.1 seconds left shows "3s".
			timeLabel.text = Mathf.CeilToInt((float)_multipleData.remainTime) + "s";
		}

		public override void Dispose()
		{
			Timers.inst.Remove(onTick);
			base.Dispose();
		}
	}
}
