/// <summary>
/// Controls the guide's pointing hand. The Play*Animation direction methods only record
/// gesturesType and rotate gesturesNode, while PlayAnimation, PlayStopAni and the effect methods
/// drive the FairyGUI transitions and aniStatus controllers of the hand, its touch effect and,
/// through layerNode, the layer's own effect node. GesturesTypeString holds the direction strings
/// that GuideNodeLayer maps onto these methods. ConstructFromXML binds gesturesNode before Awake
/// hooks its transition, because FairyGUI runs ConstructFromXML inside base.ConstructFromResource.
/// </summary>
public class GesturesTypeString
{
    public const string Left = "left";
    public const string Right = "right";
    public const string Top = "top";
    public const string Down = "down";
    public const string LeftOblique = "leftOblique";

}
namespace GuideUI
{
	public class GuideGesturesNode : FairyGUI.GComponent
	{
		public bool HadGestures
		{
			get
			{
				return this._hadGestures;
			}
			set {
				this._hadGestures = value;
				this.gesturesNode.visible = this._hadGestures;
			}
		}

		/// <summary>
		/// Besides showing the hand's own touch effect, this flag gates MoveEffectEvent, which
		/// plays the layer's effect only while it is false.
		/// </summary>
		public bool HadEffect
		{
			get
			{
				return this._hadEffect;
			}
			set {
				this._hadEffect = value;
				this.gesturesNode.effectNode.visible = this._hadEffect;
			}
		}

		private bool _hadGestures;
		private bool _hadEffect;

		public GesturesType gesturesType;//手势类型

		/// <summary>
		/// Set by GuideNodeLayer.Awake; it stays null for a node used outside a layer, which is why
		/// PlayStopAni and MoveEffectEvent check it.
		/// </summary>
		public GuideNodeLayer layerNode;

		public GesturesMainNode gesturesNode;//手势节点
		public const string URL = "ui://8zd6mgzzqu4x0";

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			this.Awake();
		}

		public override void Dispose()
		{
			this.OnDestroy();
			base.Dispose();
		}

		private void Awake()
		{
			// Each time the hand transition reaches its "doEffectEvent" label, DoEffectEvent
			// restarts the touch effect at that point of the motion.
			this.gesturesNode.ani.SetHook("doEffectEvent", new FairyGUI.TransitionHook(this.DoEffectEvent));
		}

		private void OnDestroy()
		{

		}

		#region 动画效果

		//播放结束动画
		public void PlayStopAni()
		{
			gesturesNode.ani.Stop();
			gesturesNode.aniStatus.selectedIndex = 0;

			gesturesNode.effectNode.ani.Stop();
			gesturesNode.effectNode.aniStatus.selectedIndex = 1;

			if (this.layerNode != null)
			{
				this.layerNode.gestureEffectNode.ani.Stop();
				this.layerNode.gestureEffectNode.aniStatus.selectedIndex = 1;
			}
		}


		//手势效果
		public void PlayAnimation()
		{
			gesturesNode.ani.Stop();
			gesturesNode.aniStatus.selectedIndex = 0;
			// 999999 repeats means the hand keeps moving until PlayStopAni or another
			// PlayAnimation stops it.
			gesturesNode.ani.Play(999999);
		}

		//触点
		void DoEffectEvent()
		{
			gesturesNode.effectNode.ani.Stop();
			gesturesNode.effectNode.aniStatus.selectedIndex = 1;
			gesturesNode.effectNode.ani.Play();
		}

		public void MoveEffectEvent()
		{
			// When the hand's own effect is off, the layer-level effect node plays in its place;
			// RunMoveAnimation depends on this.
			if (this.layerNode != null && this.HadEffect == false)
			{
				this.layerNode.gestureEffectNode.ani.Stop();
				this.layerNode.gestureEffectNode.aniStatus.selectedIndex = 1;
				this.layerNode.gestureEffectNode.ani.Play();
			}
		}

		#endregion

		#region 播放动画 -- 各个方向

		//左 -90
		public void PlayLeftAnimation()
		{
			// GetTargetXY later reads gesturesType to choose its offset, so the direction must be
			// set before the gesture is pointed at a target.
			gesturesType = GesturesType.Left;
			//手势方向
			this.gesturesNode.rotation = -90;
		}

		//左上 -45
		public void PlayLeftObliqueAnimation()
		{
			gesturesType = GesturesType.LeftOblique;
			//手势方向
			this.gesturesNode.rotation = -45;
		}

		//右 90
		public void PlayRightAnimation()
		{
			gesturesType = GesturesType.Right;
			//手势方向
			this.gesturesNode.rotation = 90;
		}

		//上 0
		public void PlayTopAnimation()
		{
			gesturesType = GesturesType.Top;
			//手势方向
			this.gesturesNode.rotation = 0;
		}

		//下 180
		public void PlayDownAnimation()
		{
			gesturesType = GesturesType.Down;
			//手势方向
			this.gesturesNode.rotation = 180;
		}

		#endregion

		public static GuideGesturesNode CreateInstance()
		{
			return (GuideGesturesNode)FairyGUI.UIPackage.CreateObject("GuideUI", "GuideGesturesNode");
		}
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            // The hand is bound as child 1 by index, so the child order in the UI package must
            // stay the same.
            gesturesNode = (GesturesMainNode)this.GetChildAt(1);
        }
    }
}
