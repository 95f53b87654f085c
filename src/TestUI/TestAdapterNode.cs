/*
 * Binds a test container that holds a button at child 0 and a TestListClippingNode at child 1,
 * both read after the package XML builds the component.
 */
namespace TestUI
{
    using FairyGUI;
    
    
    public class TestAdapterNode : GComponent
    {
        public GButton backButton;
		public TestListClippingNode clippingNode;
		public const string URL = "ui://szy81fhdsq6i2";
        
        public TestAdapterNode()
        {
        }
    
        public static TestAdapterNode CreateInstance()
        {
            return ((TestAdapterNode)(UIPackage.CreateObject("TestUI", "TestAdapterNode")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.backButton = ((FairyGUI.GButton)(this.GetChildAt(0)));
			// TestUIBinder.BindAll must have registered TestListClippingNode before this container
			// is created.
			this.clippingNode = ((TestUI.TestListClippingNode)(this.GetChildAt(1)));
		}
    }
}
