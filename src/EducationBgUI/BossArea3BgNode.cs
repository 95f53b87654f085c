/*
 * Wraps a FairyGUI component from the EducationBgUI package. CreateInstance builds it by name, and
 * ConstructFromXML binds six image children, indices 0 through 5, after the base call has built
 * them.
 */
namespace EducationBgUI
{
	public class BossArea3BgNode : FairyGUI.GComponent
	{
		public FairyGUI.GImage bg1;
		public FairyGUI.GImage b2;
		public FairyGUI.GImage roadBg;
		public FairyGUI.GImage area1Bg1;
		public FairyGUI.GImage fenceBg1;
		public FairyGUI.GImage fenceBg2;
		public const string URL = "ui://7h9qul18g3syd";
		
		public static BossArea3BgNode CreateInstance()
		{
			return (BossArea3BgNode)FairyGUI.UIPackage.CreateObject("EducationBgUI", "BossArea3BgNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.bg1 = (FairyGUI.GImage)this.GetChildAt(0);
			// b2 takes index 1, so roadBg through fenceBg2 read indices 2 to 5. Inserting a child
			// before them shifts every later field.
			this.b2 = (FairyGUI.GImage)this.GetChildAt(1);
			this.roadBg = (FairyGUI.GImage)this.GetChildAt(2);
			this.area1Bg1 = (FairyGUI.GImage)this.GetChildAt(3);
			this.fenceBg1 = (FairyGUI.GImage)this.GetChildAt(4);
			this.fenceBg2 = (FairyGUI.GImage)this.GetChildAt(5);
		}
	}
}
