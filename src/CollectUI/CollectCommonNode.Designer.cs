using FairyGUI;
using FairyGUI.Utils;

namespace CollectUI
{
	/*This is an automated generated class by FairyGUI. Please do not modify it.*/

	public partial class CollectCommonNode : GComponent
	{
		public CollectTitleNode titleNode;
		public GList list;

		public const string URL = "ui://ahxreagfpvl94";

		public static CollectCommonNode CreateInstance()
		{
			return (CollectCommonNode)UIPackage.CreateObject("CollectUI", "CollectCommonNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			titleNode = (CollectTitleNode)GetChildAt(0);
			list = (GList)GetChildAt(1);
		}
	}
}
