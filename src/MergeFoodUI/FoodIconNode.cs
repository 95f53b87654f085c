/*
 * Food icon component caching a background, an icon loader, a level label and one transition.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace MergeFoodUI
{
	public class FoodIconNode : GComponent
	{
		public GImage bg;
		public GLoader iconNode;
		public GTextField levelLabel;
		public Transition t0;
		public const string URL = "ui://i3j9afom7bsrx";

		public static FoodIconNode CreateInstance()
		{
			return (FoodIconNode)UIPackage.CreateObject("MergeFoodUI", "FoodIconNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is left unbound; indices start at 1, so bg is the second child in package
			// order.
			bg = (GImage)GetChildAt(1);
			iconNode = (GLoader)GetChildAt(2);
			levelLabel = (GTextField)GetChildAt(3);
			t0 = GetTransitionAt(0);
		}
	}
}
