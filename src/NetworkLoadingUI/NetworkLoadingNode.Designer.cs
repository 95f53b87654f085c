using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace NetworkLoadingUI
{
	public partial class NetworkLoadingNode : GComponent
	{
		public GGraph bg;
		public GImage loadingIcon;
		public Transition ani;
		public const string URL = "ui://q0j8thlf9s0s1";

		public static NetworkLoadingNode CreateInstance()
		{
			return (NetworkLoadingNode)UIPackage.CreateObject("NetworkLoadingUI", "NetworkLoadingNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GGraph)GetChildAt(0);
			loadingIcon = (GImage)GetChildAt(1);
			ani = GetTransitionAt(0);
		}
	}
}
