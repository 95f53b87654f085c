/*
 * Binds a test component with a background graph, a list and a second graph at children 0 to 2,
 * read in that order after construction from package XML.
 */
namespace TestUI
{
    using FairyGUI;
    
    
    public class TestListClippingNode : GComponent
    {
        public GGraph background;
		public GList list;
		public GGraph maskGraph;
		public const string URL = "ui://szy81fhdwjnxd";
        
        public TestListClippingNode()
        {
        }
    
        public static TestListClippingNode CreateInstance()
        {
            return ((TestListClippingNode)(UIPackage.CreateObject("TestUI", "TestListClippingNode")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.background = ((FairyGUI.GGraph)(this.GetChildAt(0)));
			this.list = ((FairyGUI.GList)(this.GetChildAt(1)));
			// Like background, this is a GGraph, so reordering the two graphs in the package
			// changes which shape each field points to without raising any error.
			this.maskGraph = ((FairyGUI.GGraph)(this.GetChildAt(2)));
		}
    }
}
