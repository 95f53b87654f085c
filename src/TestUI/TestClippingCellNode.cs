/*
 * Binds the two graph shapes of a TestUI cell, at children 0 and 1, after the base class builds it
 * from package XML.
 */
namespace TestUI
{
    using FairyGUI;
    
    
    public class TestClippingCellNode : GComponent
    {
        public GGraph background;
		public GGraph graph;
		public const string URL = "ui://szy81fhdwjnxe";
        
        public TestClippingCellNode()
        {
        }
    
        public static TestClippingCellNode CreateInstance()
        {
            return ((TestClippingCellNode)(UIPackage.CreateObject("TestUI", "TestClippingCellNode")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.background = ((FairyGUI.GGraph)(this.GetChildAt(0)));
			// Both children are GGraph, so swapping them in the package would not throw; each
			// field would simply point at the other shape.
			this.graph = ((FairyGUI.GGraph)(this.GetChildAt(1)));
		}
    }
}
