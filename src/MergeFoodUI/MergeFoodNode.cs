/*
 * Merge-food panel body that caches its controller, a background component, the nested
 * FoodIconNode and FoodInfoNode, a label and two transitions.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace MergeFoodUI
{
	public class MergeFoodNode : GComponent
	{
		public Controller aniStatus;
		public GComponent bg;
		public FoodIconNode iconNode;
		public GTextField newLabel;
		public FoodInfoNode infoNode;
		public Transition showAni;
		public Transition outAni;
		public const string URL = "ui://i3j9afom7bsry";

		public static MergeFoodNode CreateInstance()
		{
			return (MergeFoodNode)UIPackage.CreateObject("MergeFoodUI", "MergeFoodNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			aniStatus = GetControllerAt(0);
			// bg is read as a plain GComponent, so any component type at index 0 passes this cast,
			// while indices 1 and 3 must be the bound custom classes.
			bg = (GComponent)GetChildAt(0);
			iconNode = (FoodIconNode)GetChildAt(1);
			newLabel = (GTextField)GetChildAt(2);
			infoNode = (FoodInfoNode)GetChildAt(3);
			showAni = GetTransitionAt(0);
			outAni = GetTransitionAt(1);
		}
	}
}
