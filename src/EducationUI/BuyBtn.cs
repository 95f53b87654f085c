/*
 * A buy button that can show or hide its free badge. After construction it sets the badge
 * transition to re-evaluate batching every frame, which needs freeNode to be already bound by
 * ConstructFromXML.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using Spine;
using Spine.Unity;

namespace EducationUI
{
    public class BuyBtn : GButton
    {
        public GImage bg;
        public FreeNode1 freeNode;

        public const string URL = "ui://i5c3g3lsp98ttadiy0";

        public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			awake();
		}
		
		public override void Dispose()
		{
			this.onGObjectDestroy();
			base.Dispose();
		}
		
		private void awake()
		{
            this.freeNode.ani.invalidateBatchingEveryFrame = true;
		}

        public void ShowFree(bool showFree)
        {
            this.freeNode.visible = showFree;
        }
		
		private void onGObjectDestroy()
		{
		}

        public static BuyBtn CreateInstance()
        {
            return (BuyBtn)UIPackage.CreateObject("EducationUI", "BuyBtn");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            bg = (GImage)GetChildAt(0);
            // Child 1 is not bound; freeNode is the third child in the layout.
            freeNode = (FreeNode1)GetChildAt(2);
        }
    }
}
