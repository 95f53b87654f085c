using FairyGUI;
using FairyGUI.Utils;

namespace TurntableUI
{
	public partial class TurntableCellNode : GComponent
	{
		public GLoader iconNode;
		public GTextField countLabel;
		public const string URL = "ui://ghv9xgseasopb";

		public static TurntableCellNode CreateInstance()
		{
			return (TurntableCellNode)UIPackage.CreateObject("TurntableUI", "TurntableCellNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			iconNode = (GLoader)GetChildAt(0);
			countLabel = (GTextField)GetChildAt(1);
		}
	}
}
