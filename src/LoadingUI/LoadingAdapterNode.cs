/*
 * Loading-screen component that caches a loader, two text fields, a group and one transition after
 * the base build.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace LoadingUI
{
	public class LoadingAdapterNode : GComponent
	{
		public GLoader bg;
		public GTextField versionLabel;
		public GTextField userIdLabel;
		public GGroup idGroup;
		public Transition ani;
		public const string URL = "ui://qzw832sig7oo0";

		public static LoadingAdapterNode CreateInstance()
		{
			return (LoadingAdapterNode)UIPackage.CreateObject("LoadingUI", "LoadingAdapterNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			// The base call must come first, since it fills the child list that GetChildAt reads.
			base.ConstructFromXML(xml);

			bg = (GLoader)GetChildAt(0);
			versionLabel = (GTextField)GetChildAt(1);
			userIdLabel = (GTextField)GetChildAt(2);
			idGroup = (GGroup)GetChildAt(3);
			ani = GetTransitionAt(0);
		}
	}
}
