using FairyGUI;
using FairyGUI.Utils;

namespace CommonUI
{
	/*This is an automated generated class by FairyGUI. Please do not modify it.*/

	public class EffectPoolNode : GComponent
	{
		public GGraph saNode;
		public Transition ani;

		public const string URL = "ui://qplaitbvnge3tah8";

		public static EffectPoolNode CreateInstance()
		{
			return (EffectPoolNode)UIPackage.CreateObject("CommonUI", "EffectPoolNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			saNode = (GGraph)GetChildAt(0);
			ani = GetTransitionAt(0);
		}
	}
}
