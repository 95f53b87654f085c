/*
 * Button subclass from the ButtonUI package that exposes its background loader, tips component and
 * colour-state controller as typed fields.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ButtonUI
{
	public partial class TapButton : GButton
	{
		public Controller tapColorStatus;
		public GLoader bg;
		public GComponent tipsGraph;

		public const string URL = "ui://1urp4ybgpvl9tadivg";

		public static TapButton CreateInstance()
		{
			return (TapButton) UIPackage.CreateObject("ButtonUI", "TapButton");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The colour state comes from controller index 1, not index 0, and child index 1 is
			// skipped.
			tapColorStatus = GetControllerAt(1);
			bg = (GLoader) GetChildAt(0);
			tipsGraph = (GComponent) GetChildAt(2);
		}
	}
}
