/*
 * The outer turntable panel. It binds a full-screen close button, the TurntableNode content, a
 * close button and a guide graph, in child order 0 to 3. The cast to TurntableNode at child 1
 * succeeds only if TurntableUIBinder.BindAll has run before this panel is created.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace TurntableUI
{
    public class TurntableAdapterNode : GComponent
	{
		public GButton fullScreenCloseButton;
		public TurntableNode mainNode;
		public GButton closeButton;
		public GGraph buyGuideNode;
		public const string URL = "ui://ghv9xgseasopz";

		public static TurntableAdapterNode CreateInstance()
		{
			return (TurntableAdapterNode)UIPackage.CreateObject("TurntableUI", "TurntableAdapterNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			fullScreenCloseButton = (GButton)GetChildAt(0);
			mainNode = (TurntableNode)GetChildAt(1);
			closeButton = (GButton)GetChildAt(2);
			buyGuideNode = (GGraph)GetChildAt(3);
		}
	}
}
