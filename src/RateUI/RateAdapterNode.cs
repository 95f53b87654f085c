/*
 * Rating panel wrapper caching its first controller, a full-screen close button at child 0 and the
 * RateNode body at child 1 after the base build.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace RateUI
{
	public class RateAdapterNode : GComponent
	{
		public Controller status;
		public GButton fullScreenCloseButton;
		public RateNode mainNode;
		public const string URL = "ui://tohc33x4lk683";

		public static RateAdapterNode CreateInstance()
		{
			return (RateAdapterNode)UIPackage.CreateObject("RateUI", "RateAdapterNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			fullScreenCloseButton = (GButton)GetChildAt(0);
			mainNode = (RateNode)GetChildAt(1);
		}
	}
}
