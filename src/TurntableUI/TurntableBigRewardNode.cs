/*
 * Pairs a BigRewardBarNode (child 1) with a BigRewardNode (child 2). Both casts need those classes
 * registered by TurntableUIBinder before creation. Child 0 is not bound.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace TurntableUI
{
    public class TurntableBigRewardNode : GComponent
	{
		public BigRewardBarNode barNode;
		public BigRewardNode rewardNode;
		public const string URL = "ui://ghv9xgsexdo71b";

		public static TurntableBigRewardNode CreateInstance()
		{
			return (TurntableBigRewardNode)UIPackage.CreateObject("TurntableUI", "TurntableBigRewardNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			barNode = (BigRewardBarNode)GetChildAt(1);
			rewardNode = (BigRewardNode)GetChildAt(2);
		}
	}
}
