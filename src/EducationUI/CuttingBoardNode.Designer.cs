using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace EducationUI
{
	public partial class CuttingBoardNode : GComponent
	{
		public GImage bg;
		public PlateNode plateNode1;
		public PlateNode plateNode2;
		public PlateNode plateNode3;
		public PlateNode plateNode4;
		public PlateNode plateNode5;
		public PlateNode plateNode6;
		public PlateNode plateNode7;
		public PlateNode plateNode8;
		public PlateNode plateNode9;
		public PlateNode plateNode10;
		public PlateNode plateNode11;
		public PlateNode plateNode12;
		public ChefEduIconNode chefNode1;
		public ChefEduIconNode chefNode2;
		public ChefEduIconNode chefNode3;
		public ChefEduIconNode chefNode4;
		public ChefEduIconNode chefNode5;
		public ChefEduIconNode chefNode6;
		public ChefEduIconNode chefNode7;
		public ChefEduIconNode chefNode8;
		public ChefEduIconNode chefNode9;
		public ChefEduIconNode chefNode10;
		public GGraph guideNode;
		public const string URL = "ui://i5c3g3lshvw03";

		public static CuttingBoardNode CreateInstance()
		{
			return (CuttingBoardNode)UIPackage.CreateObject("EducationUI", "CuttingBoardNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GImage)GetChildAt(0);
			plateNode1 = (PlateNode)GetChildAt(1);
			plateNode2 = (PlateNode)GetChildAt(2);
			plateNode3 = (PlateNode)GetChildAt(3);
			plateNode4 = (PlateNode)GetChildAt(4);
			plateNode5 = (PlateNode)GetChildAt(5);
			plateNode6 = (PlateNode)GetChildAt(6);
			plateNode7 = (PlateNode)GetChildAt(7);
			plateNode8 = (PlateNode)GetChildAt(8);
			plateNode9 = (PlateNode)GetChildAt(9);
			plateNode10 = (PlateNode)GetChildAt(10);
			plateNode11 = (PlateNode)GetChildAt(11);
			plateNode12 = (PlateNode)GetChildAt(12);
			chefNode1 = (ChefEduIconNode)GetChildAt(13);
			chefNode2 = (ChefEduIconNode)GetChildAt(14);
			chefNode3 = (ChefEduIconNode)GetChildAt(15);
			chefNode4 = (ChefEduIconNode)GetChildAt(16);
			chefNode5 = (ChefEduIconNode)GetChildAt(17);
			chefNode6 = (ChefEduIconNode)GetChildAt(18);
			chefNode7 = (ChefEduIconNode)GetChildAt(19);
			chefNode8 = (ChefEduIconNode)GetChildAt(20);
			chefNode9 = (ChefEduIconNode)GetChildAt(21);
			chefNode10 = (ChefEduIconNode)GetChildAt(22);
			guideNode = (GGraph)GetChildAt(23);
		}
	}
}
