using FairyGUI;
using FairyGUI.Utils;

namespace CommonUI
{
	/*This is an automated generated class by FairyGUI. Please do not modify it.*/

	public class IncomeCountNode : GComponent
	{
		public GLoader iconNode;
		public GTextField countLabel;
		public Transition ani;

		public const string URL = "ui://qplaitbvnge3tah7";

		public static IncomeCountNode CreateInstance()
		{
			return (IncomeCountNode)UIPackage.CreateObject("CommonUI", "IncomeCountNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			iconNode = (GLoader)GetChildAt(0);
			countLabel = (GTextField)GetChildAt(1);
			ani = GetTransitionAt(0);
		}
	}
}
