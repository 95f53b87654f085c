using FairyGUI;
using UnityEngine;
using Spine.Unity;

namespace EducationUI
{
	/// <summary>
	/// Lid that covers a new dish until it is opened. Its skeleton plays "ui1"/"ui3" (lid lands) and
	/// "ui2"/"ui4" (lid opens), silver and gold plate.
	/// </summary>
	public partial class FoodLidNode : GComponent
	{
		public const string SpineName = "eft_ui_401";

		public SkeletonAnimation sa;

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			sa = SkeletonAnimation_Init.getSkeletonAnimationGGraph(SpineName, 1f, saNode);
		}

		/// <summary>
		/// Shows the lid again, fully opaque; a lid taken from a removed dish may be half faded.
		/// </summary>
		public void reloadView()
		{
			visible = true;
			alpha = 1f;
		}
	}
}
