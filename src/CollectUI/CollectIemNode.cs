/*
 * Binds the fields of a collection-book dish cell to its first controller and its first four
 * children, by position. The package's child order and types must match these casts, or the casts
 * throw.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace CollectUI
{
	/*This is an automated generated class by FairyGUI. Please do not modify it.*/

	public class CollectIemNode : GComponent
	{
		public Controller status;
		public GImage bg;
		public GLoader iconNode;
		public GTextField levelLabel;
		public GTextField countLabel;

		public const string URL = "ui://ahxreagfpvl93";

		public static CollectIemNode CreateInstance()
		{
			return (CollectIemNode)UIPackage.CreateObject("CollectUI", "CollectIemNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			bg = (GImage)GetChildAt(0);
			iconNode = (GLoader)GetChildAt(1);
			levelLabel = (GTextField)GetChildAt(2);
			countLabel = (GTextField)GetChildAt(3);
		}
	}
}
