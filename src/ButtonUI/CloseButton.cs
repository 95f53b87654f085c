/*
 * Button subclass from the ButtonUI package that binds its first child as closeIcon. The cast in
 * CreateInstance depends on ButtonUIBinder.BindAll running first.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ButtonUI
{
	public partial class CloseButton : GButton
	{
		public GImage closeIcon;

		public const string URL = "ui://1urp4ybglb8ha66";

		public static CloseButton CreateInstance()
		{
			return (CloseButton) UIPackage.CreateObject("ButtonUI", "CloseButton");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			closeIcon = (GImage) GetChildAt(0);
		}
	}
}
