/*
 * Builds a shop panel from the FairyGUI "ShopUI" package. Once the base class has built it from
 * XML, the panel binds its first four children to typed fields, so those fields are usable only
 * after construction.
 */
using UnityEngine;
using FairyGUI;

namespace ShopUI
{
	public class ShopNode : GComponent
	{
		public const string URL = "ui://5l51tv0dl6xw1";

		public GImage titleNode;
		public GImage bg;
		public GList list;
		public GTextField titleLabel;

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
		}

		void epocureTapBtnEvent()
		{
		}
		
		#region INSTANCE
		public static ShopNode CreateInstance()
		{
			return (ShopNode)UIPackage.CreateObject("ShopUI", "ShopNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Children are taken by position, so the cast fails if the layout order changes.
			titleNode = (GImage)GetChildAt(0);
			bg = (GImage)GetChildAt(1);
			list = (GList)GetChildAt(2);
			titleLabel = (GTextField)GetChildAt(3);
		}
		#endregion
	}
}
