/*
 * Progress bar subclass that adds countLabel, taken from child 2 once GProgressBar's own build has
 * run; children 0 and 1 are not exposed here.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace MissionUI
{
	public class MissionBarNode : GProgressBar
	{
		public GTextField countLabel;
		public const string URL = "ui://9n0owf62okj5i";

		public static MissionBarNode CreateInstance()
		{
			return (MissionBarNode)UIPackage.CreateObject("MissionUI", "MissionBarNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			countLabel = (GTextField)GetChildAt(2);
		}
	}
}
