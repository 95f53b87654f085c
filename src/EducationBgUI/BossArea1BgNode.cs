/*
 * Gives typed access to the images that make up one background scene: a base layer, a road, an
 * area image and two fence images, bound in child order.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationBgUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class BossArea1BgNode : GComponent
    {
        public GImage bg1;
        public GImage roadBg;
        public GImage area1Bg1;
        public GImage fenceBg1;
        public GImage fenceBg2;

        public const string URL = "ui://7h9qul18g3syc";

        public static BossArea1BgNode CreateInstance()
        {
            return (BossArea1BgNode)UIPackage.CreateObject("EducationBgUI", "BossArea1BgNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // All five fields are GImage, so reordering the children would not fail the casts, but
            // it would attach each name to a different image.
            bg1 = (GImage)GetChildAt(0);
            roadBg = (GImage)GetChildAt(1);
            area1Bg1 = (GImage)GetChildAt(2);
            fenceBg1 = (GImage)GetChildAt(3);
            fenceBg2 = (GImage)GetChildAt(4);
        }
    }
}
