/*
 * The turntable's main content. It binds a status controller, two backgrounds, the spinning table,
 * a pointer, an ad button, labels for ad count, time and title, and the big-reward block. Every
 * reference is taken by position after base.ConstructFromXML, so the package layout fixes each
 * index.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace TurntableUI
{
    public class TurntableNode : GComponent
	{
		public Controller status;
		public GImage bg1;
		public GImage bg;
		public TurntableObjectNode tableNode;
		public GComponent pointerNode;
		public TurntableAdButton adBtn;
		public GTextField adsCountLabel;
		public GTextField timeLabel;
		public TurntableBigRewardNode bigRewardNode;
		public GTextField titleLabel;
		public const string URL = "ui://ghv9xgseasop0";

		public static TurntableNode CreateInstance()
		{
			return (TurntableNode)UIPackage.CreateObject("TurntableUI", "TurntableNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Controllers are indexed separately from children, so status is controller 0 while
			// bg1 is also child 0.
			status = GetControllerAt(0);
			bg1 = (GImage)GetChildAt(0);
			bg = (GImage)GetChildAt(1);
			tableNode = (TurntableObjectNode)GetChildAt(2);
			pointerNode = (GComponent)GetChildAt(3);
			adBtn = (TurntableAdButton)GetChildAt(4);
			adsCountLabel = (GTextField)GetChildAt(5);
			// Index 6 is skipped: timeLabel is child 7, and every later child keeps its own index.
			timeLabel = (GTextField)GetChildAt(7);
			bigRewardNode = (TurntableBigRewardNode)GetChildAt(8);
			titleLabel = (GTextField)GetChildAt(9);
		}
	}
}
