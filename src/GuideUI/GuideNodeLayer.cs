/*
 * Runs the tutorial overlay. It is built from a background mask, a touch mask with a clickable
 * window, a pointing gesture, a separate touch effect and an NPC dialog, all bound by child index.
 * SetBackgroundVisible returns them to a hidden, zero-size state. PointToTarget then places the
 * gesture on a target and fits both mask windows to given areas, optionally tweening the
 * background window. PlayGesturesNode and RunMoveAnimation choose the direction and run the hand.
 * Touch-begins on the touch mask are captured and, in Block status, stopped and reported through
 * NotificationCenter, while clicks post a continue notification.
 */
using FairyGUI;
using DG.Tweening;
namespace GuideUI
{
	public class GuideNodeLayer : FairyGUI.GComponent
	{
        public string PackageName;


        public string ResourceName;

        /// <summary>
        /// Read on every touch-begin capture; Awake starts it at Block.
        /// </summary>
        public GuideNodeLayerTouchStatus TouchStatus;

        public GuideBgMaskNode bgGuideNode;
		//遮罩
		public GuideMaskNode touchGuideNode;
		//手势
		public GuideGesturesNode guideGesture;
		//手势触点动画
		public GesturesEffectNode gestureEffectNode;
		//对话框
		public NpcDialogNode npcDialogNode;

		public const string URL = "ui://8zd6mgzzqu4x5";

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
            this.TouchStatus = GuideNodeLayerTouchStatus.Block;

            // Gives the gesture node the back-reference its effect methods use to reach
            // gestureEffectNode.
            guideGesture.layerNode = this;

            this.touchGuideNode.onClick.Add(this.TouchMaskEvent);
            // Because this handler is added as a capture, it runs before the touch reaches the
            // mask's children, so Block can stop it there.
            this.touchGuideNode.onTouchBegin.AddCapture(TouchMaskEventCapture);
        }
		private void OnDestroy()
		{

		}

        private void TouchMaskEvent()
        {
            Common.Log("TouchMaskEvent");
            //通知到GuideStepHandler触发TouchGuideLayerMaskNotification这个消息，默认继续下一步
            GameLib.NotificationCenter.NotificationCenter.Default.Post("TouchGuideLayerMaskNotification", null, this);
        }
        private void TouchMaskEventCapture(FairyGUI.EventContext context)
        {
            Common.Log("TouchMaskEventCapture");

            // In any other status the event propagates as usual.
            if(this.TouchStatus == GuideNodeLayerTouchStatus.Block)
            {
                Common.Log("TouchMaskEventCapture Block");

                //屏蔽遮罩以下内容层响应触摸事件
                context.StopPropagation();

                //Post信息到GuideStepHandler的任何页面可重写事件处理
                GameLib.NotificationCenter.NotificationCenter.Default.Post("GuideStepInTouchBlockButtonNotification", null, this, false);

            }

        }

        public NpcDialogNode GetNpcDialogNode()
		{
			return this.npcDialogNode;
		}

		public void ReloadNPCDialogText(string text, string location,bool hasInput)
		{
			//显示对话框
			this.npcDialogNode.visible = true;

            //显示电脑输入
            this.npcDialogNode.npcTextNode.status.selectedIndex = hasInput ? 1 : 0;
            //播放说话框
            this.npcDialogNode.npcTextNode.npcLabel.visible = !hasInput;
            this.npcDialogNode.npcTextNode.inputNpcLabel.visible = hasInput;
            //文字
            var text_loc = Common.LocalizedStringForKey(text);

            // Each IconDictionary key found in the localized text is replaced. "<USERNAME>"
            // becomes the player's restaurantName, and any other key becomes its value passed
            // through ObjectConvert.toString. For example, text "Hi <USERNAME>!" with
            // restaurantName "Bistro" becomes "Hi Bistro!".
            foreach (var pair in DataHandler<GuideDataHandler>.Instance.IconDictionary)
            {
                int keyIndex = text_loc.IndexOf(pair.Key);

                // IndexOf only skips keys that are not in the text; Replace swaps every occurrence
                // of a key that is present.
                if (keyIndex > -1)
                {
                    if(pair.Key == "<USERNAME>")
                    {
                        text_loc = text_loc.Replace(pair.Key, DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.restaurantName);
                    }
                    else
                    {
                        text_loc = text_loc.Replace(pair.Key, ObjectConvert.toString(pair.Value));
                    }
                }
            }
            this.npcDialogNode.npcTextNode.npcLabel.text = text_loc;
            this.npcDialogNode.npcTextNode.inputNpcLabel.text = text_loc;
        }

		public void NPCDialogAnimationPrepare(string location)
		{
		}

		/// <summary>
		/// A type matching no branch keeps the previous direction and rotation, but the flags and
		/// hand animation are still applied.
		/// </summary>
		public void PlayGesturesNode(string type = GesturesTypeString.Left, 
            bool hadGestures = true, bool hadEffect = false)
		{
			if(type == GesturesTypeString.Left)
			{
				this.guideGesture.PlayLeftAnimation();
			}
			else if (type == GesturesTypeString.Right)
			{
				this.guideGesture.PlayRightAnimation();
			}
			else if (type == GesturesTypeString.Top)
			{
				this.guideGesture.PlayTopAnimation();
			}
			else if (type == GesturesTypeString.Down)
			{
				this.guideGesture.PlayDownAnimation();
			}
			else if (type == GesturesTypeString.LeftOblique)
			{
				this.guideGesture.PlayLeftObliqueAnimation();
			}
            this.guideGesture.HadGestures = hadGestures;
			this.guideGesture.HadEffect = hadEffect;
			// The layer's effect node is hidden here and is shown again only by RunMoveAnimation.
			this.gestureEffectNode.visible = false;

			this.RunGuideGestureAnimation();
		}

		public void PointToTarget(FairyGUI.GObject targetObj, FairyGUI.GObject areaObj, FairyGUI.GObject bgAreaObj, bool hadAni)
		{
			// A null target returns before anything is changed. areaObj and bgAreaObj are used
			// without checks, so both must be non-null.
			if (targetObj == null)
			{
				return;
			}
			var targetXY = this.GetTargetXY(targetObj);

			this.guideGesture.xy = targetXY;
			// The effect sits half the gesture size up and left of the gesture; a 100×80 gesture
			// at (300,200) puts it at (250,160).
			this.gestureEffectNode.xy = this.guideGesture.xy - this.guideGesture.size * 0.5f;
            
            //可点击区域
            float pivot_offsetX = 0;
            float pivot_offsetY = 0;
            // With pivotAsAnchor, x and y mark the pivot, so -pivot×size reaches the top-left. A
            // 200-wide area with pivotX 0.5 shifts left by 100.
            if (areaObj.pivotAsAnchor)
            {
                pivot_offsetX = areaObj.width * -areaObj.pivotX;
                pivot_offsetY = areaObj.height * -areaObj.pivotY;
            }
            var areaObj_rect = UnityEngine.Rect.zero;

            // x and y are in the parent's space, so the rect goes to GRoot through the parent when
            // there is one, then from GRoot into the touch mask's space below.
            if (areaObj.parent != null)
            {
                areaObj_rect = areaObj.parent.TransformRect(new UnityEngine.Rect(areaObj.x, areaObj.y,
                    areaObj.actualWidth, areaObj.actualHeight), FairyGUI.GRoot.inst);
            }
            else
            {
                areaObj_rect = areaObj.TransformRect(new UnityEngine.Rect(areaObj.x, areaObj.y,
                    areaObj.actualWidth, areaObj.actualHeight), FairyGUI.GRoot.inst);
            }

            areaObj_rect = FairyGUI.GRoot.inst.TransformRect(areaObj_rect, this.touchGuideNode);
			var window = this.touchGuideNode.window;
			{
				window.size = areaObj_rect.size;
				window.xy = new UnityEngine.Vector2(areaObj_rect.position.x + pivot_offsetX,
                    areaObj_rect.position.y + pivot_offsetY);
			}

            //遮罩
            var bg_targetXY = bgAreaObj.parent.TransformPoint(bgAreaObj.xy, this.bgGuideNode);
            // Without pivotAsAnchor the point is the top-left, so adding half the size reaches the
            // centre. At (40,60) with size 100×50 the point becomes (90,85).
            if (bgAreaObj.pivotAsAnchor == false)
            {
                bg_targetXY += bgAreaObj.size * 0.5f;
            }

            // Without animation the background window jumps straight to the area.
            if (hadAni == false)
			{
				var window1 = this.bgGuideNode.window;
				window1.size = bgAreaObj.size;
                window1.xy = bg_targetXY;
               
			}
			else {
				var window1 = this.bgGuideNode.window;
                // During the tween the touch window stays touchable.
                this.touchGuideNode.window.touchable = true;
                // The window starts as a square the mask's height on a side, centred on the mask.
                // A 1136×640 mask starts it at 640×640 at (568,320). It then tweens to the area's
                // position and size over one second.
                window1.size = new UnityEngine.Vector2(this.bgGuideNode.size.y, this.bgGuideNode.size.y);
                window1.xy = new UnityEngine.Vector2(this.bgGuideNode.size.x / 2.0f, this.bgGuideNode.size.y / 2.0f);

                {
					window1.TweenMove(bg_targetXY, 1.0f);
                    window1.TweenResize(bgAreaObj.size, 1.0f).OnComplete((tween) => {
                        this.touchGuideNode.visible = true;
                        //菜单btn后面隐形的矩形区域，会导致异常无法点击，再次返回面板并点击菜单btn，启用点击不终端新手触发，会未正常跳动下一步
                        //所以动画停止时遮罩相应不再接受点击
                        this.touchGuideNode.window.touchable = false;
                    });

				}
			}
		}

		/// <summary>
		/// Clears the layer to a blank state. The dialog is hidden, both windows collapse to zero,
		/// the gesture flags and rotation are cleared, and the gesture transitions and
		/// FairyGUIAction actions on the gesture and background window are stopped.
		/// </summary>
		public void SetBackgroundVisible()
		{
			this.visible = true;
			this.touchable = true;

			this.npcDialogNode.ResetView();

			// At alpha 0 the touch mask cannot be seen but stays visible and touchable, so it
			// still receives touches across the layer.
			this.touchGuideNode.alpha = 0.0f;
			this.touchGuideNode.visible = true;
			this.touchGuideNode.touchable = true;

			this.npcDialogNode.visible = false;
			this.touchGuideNode.window.size = UnityEngine.Vector2.zero;
			this.touchGuideNode.window.xy = UnityEngine.Vector2.zero;

			this.bgGuideNode.window.size = UnityEngine.Vector2.zero;
			
			this.guideGesture.gesturesNode.rotation = 0;
			this.guideGesture.HadEffect = false;
			this.guideGesture.HadGestures = false;

			this.gestureEffectNode.visible = false;

			this.guideGesture.PlayStopAni();
			FairyGUI.FairyGUIAction.stopAllActions(this.guideGesture);
			FairyGUI.FairyGUIAction.stopAllActions(this.bgGuideNode.window);
		}
		public void PlayShowInAnimation(FairyGUI.PlayCompleteCallback onComplete)
		{
			//播放对话框动画
			this.npcDialogNode.PlayShowInAni(onComplete);
		}

		public void PlayShowOutAnimation(string location, FairyGUI.PlayCompleteCallback onComplete)
		{
			this.npcDialogNode.PlayShowOutAni(onComplete);
		}

		//获取手势xy点
		public UnityEngine.Vector2 GetTargetXY(FairyGUI.GObject targetObj)
		{
			// Top, Down, Right and Left have offsets; LeftOblique takes Left's. Any other
			// gesturesType returns (0,0).
			var targetXY = UnityEngine.Vector2.zero;

			// For Top the point is the target's centre. A 100×60 target gives (50,30), and with
			// pivotAsAnchor at pivot (0.5,0.5) this drops to (0,0).
			if (this.guideGesture.gesturesType == GesturesType.Top)
			{
				float offsetX_2 = targetObj.width * 0.5f;
				float offsetY_2 = targetObj.height * 0.5f;
				if (targetObj.pivotAsAnchor)
				{
					offsetX_2 -= targetObj.pivotX * targetObj.width;
					offsetY_2 -= targetObj.pivotY * targetObj.height;
				}
                targetXY = new UnityEngine.Vector2(offsetX_2, offsetY_2);
                // The local offset goes through GRoot into this layer's space, the space in which
                // guideGesture.xy is set.
                targetXY = targetObj.TransformPoint(targetXY, FairyGUI.GRoot.inst);
                targetXY = FairyGUI.GRoot.inst.TransformPoint(targetXY, this);
            }
			else if (this.guideGesture.gesturesType == GesturesType.Down)
			{
				// For Down a 100×60 target gives (-50,-60), before any pivot correction.
				float offsetX_2 = targetObj.width * -0.5f;
				float offsetY_2 = targetObj.height * -1.0f;
				if (targetObj.pivotAsAnchor)
				{
					offsetX_2 -= targetObj.pivotX * targetObj.width;
					offsetY_2 -= targetObj.pivotY * targetObj.height;
				}
                targetXY = new UnityEngine.Vector2(offsetX_2, offsetY_2);
                targetXY = targetObj.TransformPoint(targetXY, FairyGUI.GRoot.inst);
                targetXY = FairyGUI.GRoot.inst.TransformPoint(targetXY, this);
            }
			else if (this.guideGesture.gesturesType == GesturesType.Right)
			{
				// For Right a 100-wide target gives x of -150 and y of 0, before any pivot
				// correction.
				float offsetX_2 = targetObj.width * -1.5f;
				float offsetY_2 = targetObj.height * 0.0f;
				if (targetObj.pivotAsAnchor)
				{
					offsetX_2 -= targetObj.pivotX * targetObj.width;
					offsetY_2 -= targetObj.pivotY * targetObj.height;
				}
                targetXY = new UnityEngine.Vector2(offsetX_2, offsetY_2);
                targetXY = targetObj.TransformPoint(targetXY, FairyGUI.GRoot.inst);
                targetXY = FairyGUI.GRoot.inst.TransformPoint(targetXY, this);
            }
			else if (this.guideGesture.gesturesType == GesturesType.Left || this.guideGesture.gesturesType == GesturesType.LeftOblique)
			{
				// For Left and LeftOblique a 100×60 target gives (120,30), past the right edge at
				// mid-height.
				float offsetX_2 = targetObj.width * 1.2f;
				float offsetY_2 = targetObj.height * 0.5f;
				if (targetObj.pivotAsAnchor)
				{
					offsetX_2 -= targetObj.pivotX * targetObj.width;
					offsetY_2 -= targetObj.pivotY * targetObj.height;
				}
                targetXY = new UnityEngine.Vector2(offsetX_2, offsetY_2);
                targetXY = targetObj.TransformPoint(targetXY, FairyGUI.GRoot.inst);
                targetXY = FairyGUI.GRoot.inst.TransformPoint(targetXY, this);
            }

			return targetXY;
		}

		//运动动画
		public void RunMoveAnimation(FairyGUI.GObject targetObj)
		{
            // The gesture tweens from its current xy to the target point in 1.5 s, snaps back to
            // where it started and fires the layer effect again, repeating without end.
            var target_pos = this.GetTargetXY(targetObj);
            var originXY = this.guideGesture.xy;
            this.gestureEffectNode.visible = true;
			// Clearing HadEffect hides the hand's own effect and lets MoveEffectEvent play the
			// layer effect node, which the line above made visible.
			this.guideGesture.HadEffect = false;
			this.guideGesture.gesturesNode.ani.Stop();
			this.guideGesture.gesturesNode.aniStatus.selectedIndex = 0;
            this.guideGesture.MoveEffectEvent();

            var seq = this.guideGesture.CreateSequence();
            {
                seq.Append(this.guideGesture.DoTweenMove(target_pos, 1.5f, true));
                seq.AppendCallback(()=>{
                    this.guideGesture.xy = originXY;
                    this.guideGesture.MoveEffectEvent();
                });
                // In DOTween, SetLoops(-1) repeats the sequence with no limit.
                seq.SetLoops(-1);
            }
            
            
        }

        //运行手势动画
        public void RunGuideGestureAnimation()
        {
			this.guideGesture.PlayAnimation();
        }

        public static GuideNodeLayer CreateInstance()
		{
            return (GuideNodeLayer)FairyGUI.UIPackage.CreateObject("GuideUI", "GuideNodeLayer");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            // Children 0 to 4 are bound by index; Awake uses touchGuideNode and guideGesture, so
            // this binding must finish first, and reordering the package's children breaks these
            // casts.
            bgGuideNode = (GuideBgMaskNode)this.GetChildAt(0);
            touchGuideNode = (GuideMaskNode)this.GetChildAt(1);
            guideGesture = (GuideGesturesNode)this.GetChildAt(2);
            gestureEffectNode = (GesturesEffectNode)this.GetChildAt(3);
            npcDialogNode = (NpcDialogNode)this.GetChildAt(4);
        }
    }
}
