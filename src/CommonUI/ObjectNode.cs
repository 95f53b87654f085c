using FairyGUI;
using FairyGUI.Utils;

namespace CommonUI
{
	/*This is an automated generated class by FairyGUI. Please do not modify it.*/

	public class ObjectNode : GComponent
	{
		public GLoader iconNode;

		public const string URL = "ui://qplaitbvnge3tahb";

		public static ObjectNode CreateInstance()
		{
			return (ObjectNode)UIPackage.CreateObject("CommonUI", "ObjectNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			iconNode = (GLoader)GetChildAt(0);
		}
	}
}
