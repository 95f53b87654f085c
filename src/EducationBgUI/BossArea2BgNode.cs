/*
 * Wraps a FairyGUI component from the EducationBgUI package. CreateInstance builds it by package
 * and item name, and ConstructFromXML then binds five image children by display index.
 */
namespace EducationBgUI
{
	public class BossArea2BgNode : FairyGUI.GComponent
	{
		public FairyGUI.GImage bg1;
		public FairyGUI.GImage roadBg;
		public FairyGUI.GImage area1Bg1;
		public FairyGUI.GImage fenceBg1;
		public FairyGUI.GImage fenceBg2;
		public const string URL = "ui://7h9qul18g3sye";
		
		public static BossArea2BgNode CreateInstance()
		{
			return (BossArea2BgNode)FairyGUI.UIPackage.CreateObject("EducationBgUI", "BossArea2BgNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Fields follow child order 0 to 4. Reordering children in the package changes what
			// each field holds, and a non-image child at any of these indices makes its cast
			// throw.
			this.bg1 = (FairyGUI.GImage)this.GetChildAt(0);
			this.roadBg = (FairyGUI.GImage)this.GetChildAt(1);
			this.area1Bg1 = (FairyGUI.GImage)this.GetChildAt(2);
			this.fenceBg1 = (FairyGUI.GImage)this.GetChildAt(3);
			this.fenceBg2 = (FairyGUI.GImage)this.GetChildAt(4);
		}
	}
}
