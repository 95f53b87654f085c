/*
 * Button subclass for a chef cell icon that binds a status controller and its first four children:
 * two loaders, a question-mark image and a level label.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ChefUI
{
	public partial class ChefCellIconNode : GButton
	{
		public Controller status;
		public GLoader bg1;
		public GLoader iconNode;
		public GImage quesionIcon;
		public GTextField levelLaebl;

		public const string URL = "ui://7waa2hchskbx1b";

		public static ChefCellIconNode CreateInstance()
		{
			return (ChefCellIconNode) UIPackage.CreateObject("ChefUI", "ChefCellIconNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Each cast throws if the package reorders or retypes these children.
			status = GetControllerAt(0);
			bg1 = (GLoader) GetChildAt(0);
			iconNode = (GLoader) GetChildAt(1);
			quesionIcon = (GImage) GetChildAt(2);
			levelLaebl = (GTextField) GetChildAt(3);
		}
	}
}
