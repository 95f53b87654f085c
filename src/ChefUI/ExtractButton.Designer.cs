using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ChefUI
{
	public partial class ExtractButton : GButton
	{
		public Controller status;
		public GLoader bg;
		public GGraph lockIconSa;
		public GImage bg1;
		public GTextField unlockLabel;
		public GTextField randomLabel;
		public GImage gemIcon;
		public GTextField gemCountLabel;
		public GTextField passStageLabel1;
		public GTextField passStageLabel2;
		public const string URL = "ui://7waa2hchqqb0j";

		public static ExtractButton CreateInstance()
		{
			return (ExtractButton)UIPackage.CreateObject("ChefUI", "ExtractButton");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			bg = (GLoader)GetChildAt(0);
			lockIconSa = (GGraph)GetChildAt(1);
			bg1 = (GImage)GetChildAt(2);
			unlockLabel = (GTextField)GetChildAt(3);
			randomLabel = (GTextField)GetChildAt(4);
			gemIcon = (GImage)GetChildAt(5);
			gemCountLabel = (GTextField)GetChildAt(6);
			passStageLabel1 = (GTextField)GetChildAt(8);
			passStageLabel2 = (GTextField)GetChildAt(9);
		}
	}
}
