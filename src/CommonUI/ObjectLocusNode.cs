using FairyGUI;
using UnityEngine;

namespace CommonUI
{
	/// <summary>
	/// Carries one ObjectNode from a start point to an end point (in the coordinates of the
	/// LocusAnimationNode that holds it), then calls the end event and removes itself.
	/// </summary>
	public partial class ObjectLocusNode : GComponent
	{
		private const float LocusTime = 0.5f;

		private System.Action _endEvent;

		public void setChangeObjectLocusAniEndEvent(System.Action endEvent)
		{
			_endEvent = endEvent;
		}

		/// <summary>
		/// The flight takes LocusTime whatever the path; random and locusName only pick the path's
		/// shape in the art.
		/// </summary>
		public void runLocus(ObjectNode objectNode, Vector2 startPos, Vector2 endPos, bool random, string locusName)
		{
			AddChild(objectNode);
			objectNode.xy = startPos;
			objectNode.TweenMove(endPos, LocusTime).OnComplete(() =>
			{
				var endEvent = _endEvent;
				_endEvent = null;
				if (parent != null)
				{
					parent.RemoveChild(this, true);
				}
				if (endEvent != null)
				{
					endEvent();
				}
			});
		}
	}
}
