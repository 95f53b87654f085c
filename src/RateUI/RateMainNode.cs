/*
 * Root rating component holding only the RateAdapterNode at child 0; the cast needs RateUIBinder
 * to have registered that item.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace RateUI
{
	public class RateMainNode : GComponent
	{
		public RateAdapterNode adapterNode;
		public const string URL = "ui://tohc33x4qqb0c";

		public static RateMainNode CreateInstance()
		{
			return (RateMainNode)UIPackage.CreateObject("RateUI", "RateMainNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			adapterNode = (RateAdapterNode)GetChildAt(0);
		}
	}
}
