using FairyGUI;
using FairyGUI.Utils;

namespace CommonUI
{
	/*This is an automated generated class by FairyGUI. Please do not modify it.*/

	public partial class LocusAnimationNode : GComponent
	{
		public Controller status;

		public const string URL = "ui://qplaitbvnge3tah9";

		public static LocusAnimationNode CreateInstance()
		{
			return (LocusAnimationNode)UIPackage.CreateObject("CommonUI", "LocusAnimationNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
		}
	}
}
