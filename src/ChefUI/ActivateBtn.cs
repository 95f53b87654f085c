/*
 * Button subclass for an activate control that exposes a status controller plus title, effect-time
 * and cooldown-time labels, all bound by position from the package XML.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ChefUI
{
	public partial class ActivateBtn : GButton
	{
		public Controller status;
		public GTextField title1;
		public GTextField effectTimeLabel;
		public GTextField cooldownTimeLabel;

		public const string URL = "ui://7waa2hchqqb0r";

		public static ActivateBtn CreateInstance()
		{
			return (ActivateBtn) UIPackage.CreateObject("ChefUI", "ActivateBtn");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			// Children 0, 1 and 4 are left unbound.
			title1 = (GTextField) GetChildAt(2);
			effectTimeLabel = (GTextField) GetChildAt(3);
			cooldownTimeLabel = (GTextField) GetChildAt(5);
		}
	}
}
