/*
 * Binds a gourmet node's background, icon loader and graph to its first three children, by
 * position. Another child order or type in the package makes these casts throw.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace EducationUI
{
	public class GourmetNode : GComponent
	{
		public GImage bg;
		public GLoader iconNode;
		public GGraph saNode;
		public const string URL = "ui://i5c3g3lshvw04";

		public static GourmetNode CreateInstance()
		{
			return (GourmetNode)UIPackage.CreateObject("EducationUI", "GourmetNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GImage)GetChildAt(0);
			iconNode = (GLoader)GetChildAt(1);
			saNode = (GGraph)GetChildAt(2);
		}
	}
}
