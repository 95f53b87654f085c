using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace MergeFoodUI
{
	public partial class MergeFoodMainNode : GComponent
	{
		public MergeFoodAdapterNode adapterNode;
		public const string URL = "ui://i3j9afomqqb0s";

		public static MergeFoodMainNode CreateInstance()
		{
			return (MergeFoodMainNode)UIPackage.CreateObject("MergeFoodUI", "MergeFoodMainNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			adapterNode = (MergeFoodAdapterNode)GetChildAt(0);
		}
	}
}
