/*
 * Binds a TestUI container's button, list and text field from children 0 to 2 once the package XML
 * has built the component.
 */
namespace TestUI
{
    using FairyGUI;
    
    
    public class TestMAdapterNode : GComponent
    {
        public GButton closeButton;
		public GList list;
		public GTextField versionLabel;
		public const string URL = "ui://szy81fhdojsc0";
        
        public TestMAdapterNode()
        {
        }
    
        public static TestMAdapterNode CreateInstance()
        {
            return ((TestMAdapterNode)(UIPackage.CreateObject("TestUI", "TestMAdapterNode")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.closeButton = ((FairyGUI.GButton)(this.GetChildAt(0)));
			this.list = ((FairyGUI.GList)(this.GetChildAt(1)));
			// This is a public field, so callers set its text directly after creation.
			this.versionLabel = ((FairyGUI.GTextField)(this.GetChildAt(2)));
		}
    }
}
