using FairyGUI;
using FairyGUI.Utils;

namespace GuideUI
{
	public partial class NpcDialogNode : GComponent
	{
		public GLoader npcIcon;
		public NPCTextNode npcTextNode;
		public Transition showInAni;
		public Transition showOutAni;
		public const string URL = "ui://8zd6mgzzjzdjw";

		public static NpcDialogNode CreateInstance()
		{
			return (NpcDialogNode)UIPackage.CreateObject("GuideUI","NpcDialogNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			npcIcon = (GLoader)GetChildAt(0);
			npcTextNode = (NPCTextNode)GetChildAt(1);
			showInAni = GetTransitionAt(0);
			showOutAni = GetTransitionAt(1);
		}
	}
}
