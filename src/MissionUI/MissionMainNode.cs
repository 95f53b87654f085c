/*
 * Root mission component holding only the MissionAdapterNode at child 0; the cast succeeds only if
 * MissionUIBinder has mapped that item first.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace MissionUI
{
	public class MissionMainNode : GComponent
	{
		public MissionAdapterNode adapterNode;
		public const string URL = "ui://9n0owf62okj51";

		public static MissionMainNode CreateInstance()
		{
			return (MissionMainNode)UIPackage.CreateObject("MissionUI", "MissionMainNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			adapterNode = (MissionAdapterNode)GetChildAt(0);
		}
	}
}
