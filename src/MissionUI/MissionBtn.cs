/*
 * Button subclass whose build caches its first controller as status, plus a loader background, a
 * tick image and a title label from children 0 to 2.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace MissionUI
{
	public class MissionBtn : GButton
	{
		public Controller status;
		public GLoader bg;
		public GImage tickIcon;
		public GTextField titleLabel;
		public const string URL = "ui://9n0owf62okj5j";

		public static MissionBtn CreateInstance()
		{
			return (MissionBtn)UIPackage.CreateObject("MissionUI", "MissionBtn");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			bg = (GLoader)GetChildAt(0);
			tickIcon = (GImage)GetChildAt(1);
			titleLabel = (GTextField)GetChildAt(2);
		}
	}
}
