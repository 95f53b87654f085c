using FairyGUI;
using FairyGUI.Utils;

namespace CommonUI
{
	/*This is an automated generated class by FairyGUI. Please do not modify it.*/

	public partial class ObjectLocusNode : GComponent
	{
		public Transition locus1;
		public Transition locus2;

		public const string URL = "ui://qplaitbvnge3taha";

		public static ObjectLocusNode CreateInstance()
		{
			return (ObjectLocusNode)UIPackage.CreateObject("CommonUI", "ObjectLocusNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			locus1 = GetTransitionAt(0);
			locus2 = GetTransitionAt(1);
		}
	}
}
