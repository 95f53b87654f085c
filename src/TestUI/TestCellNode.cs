/*
 * A TestUI button subclass that adds only a typed background image, bound from child 0 after
 * construction.
 */
namespace TestUI
{
    using FairyGUI;
    
    
    public class TestCellNode : GButton
    {
        public GImage bg;
		public const string URL = "ui://szy81fhdojsc1";
        
        public TestCellNode()
        {
        }
    
        public static TestCellNode CreateInstance()
        {
            return ((TestCellNode)(UIPackage.CreateObject("TestUI", "TestCellNode")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.bg = ((FairyGUI.GImage)(this.GetChildAt(0)));
		}
    }
}
