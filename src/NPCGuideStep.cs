/*
 * NPC dialogue guide step that plays a list of texts through the guide layer's NPC dialog, each
 * text with a screen location. Process moves TextStatus to ShowInPrepare when texts exist. Updates
 * and animation callbacks then walk through ShowIn, ShowTextPrepare, ShowText and ShowTextEnd. A
 * tap on the guide layer mask finishes typing, advances to the next text or plays the hide
 * animation that leads to ShowOut and step completion. The TextStatus setter fires events on
 * entering some states, so assigning it has side effects.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;

public class NPCLocation
{
    //NPC位置
    public static string NPCLocationLeftUp = "leftup";
    public static string NPCLocationRightUp = "rightup";
    public static string NPCPositionRightMiddle = "rightmiddle";
    public static string NPCPositionRightDown = "rightdown";
    public static string NPCPositionLeftDown = "leftdown";
    public static string NPCPositionLeftMiddle = "leftmiddle";
}

public class NPCTextType
{
    //NPC类型
    public static string NPCTextTypeNPC = "npc";
}

//NPC步骤指导
public class NPCGuideStep : GuideStep
{
    protected string _textType;
    protected List<GuideTextConfig> _textList;
    /// <summary>
    /// Index into _textList of the text now shown; InitTexts resets it to 0.
    /// </summary>
    protected int _playTextIndex;
    private NPCGuideStepStatus _textStatus;
    public NPCGuideStepStatus TextStatus
    {
        get
        {
            return _textStatus;
        }
        // Repeated values are ignored, so events fire only on a real change. ShowText restores
        // normal touch, ShowTextPrepare starts the show-in animation, and ShowOutPrepare and
        // ShowTextEnd call their hooks.
        set
        {
            if (_textStatus == value)
            {
                return;
            }
            _textStatus = value;
            //设置事件型状态
            if (_textStatus == NPCGuideStepStatus.ShowText)
            {
                Global.Instance.SetTouchStatus(GuideNodeLayerTouchStatus.Normal);
            }
            else if (_textStatus == NPCGuideStepStatus.ShowTextPrepare)
            {
                ShowTextPrepareEvent();
            }
            else if (_textStatus == NPCGuideStepStatus.ShowOutPrepare)
            {
                ShowOutPrepareEvent();
            }
            else if (_textStatus == NPCGuideStepStatus.ShowTextEnd)
            {
                ShowTextEndEvent();
            }
        }
    }
    private FairyGUI.TypingEffect _typingEffect;
    protected bool _hadTexts;
    protected GList _mainList;

    public NPCGuideStep()
    {
        // Owned by this step, the same owner that GuideStep.Stop passes to RemoveRegister.
        GameLib.NotificationCenter.NotificationCenter.Default.Register("TouchGuideLayerMaskNotification", this, delegate (GameLib.NotificationCenter.NotificationMessage msg)
        {
            TouchGuideLayerMaskEvent();
        });
        _textList = new List<GuideTextConfig>();
        TextStatus = NPCGuideStepStatus.None;
    }
    public override void ClearGuideData()
    {
        _mainList = null;
        base.ClearGuideData();
    }

    public virtual void InitTexts()
    {
        // Copies the config's texts into the step's own list; a null TextList leaves it empty and
        // _hadTexts false.
        _textList.Clear();
        var textList = Config.TextList;
        if (textList != null)
        {
            _textList.AddRange(textList);
        }
        _hadTexts = _textList.Count > 0;
        _playTextIndex = 0;
        _textType = Config.TextType;
    }
    public GuideTextConfig GetTextData(int index)
    {
        return ListConvert.objectValue(_textList, index);
    }
    public IPopupWindow GetTopWindow()
    {
        return SingletonData<PopupManager>.Instance.GetTopWindow();
    }

    public override void StepPrepare()
    {
        base.StepPrepare();
        // Texts are reloaded on every prepare, so playback always restarts at index 0.
        InitTexts();
    }

    public override void StepProcess()
    {
        base.StepProcess();
        // Without texts TextStatus stays None, so updates do nothing and taps are ignored.
        // Completion then has to come from the configured notifications or window events.
        if (_hadTexts)
        {
            TextStatus = NPCGuideStepStatus.ShowInPrepare;
        }
        else
        {
            TextStatus = NPCGuideStepStatus.None;
        }
    }
    public override void StepEnd()
    {
        // Re-enables scrolling on any list this step locked before leaving; StepComplete does the
        // same cleanup.
        if (_mainList != null)
        {
            RestListTouchEffect(_mainList);
            _mainList = null;
        }
        TextStatus = NPCGuideStepStatus.None;
        base.StepEnd();
    }

    public override void StepComplete()
    {
        if (_mainList != null)
        {
            RestListTouchEffect(_mainList);
            _mainList = null;
        }
        // Reset before base completion so taps arriving afterwards are ignored.
        TextStatus = NPCGuideStepStatus.None;
        base.StepComplete();
    }
    //更新状态
    protected override void ProcessUpdateStatus()
    {
        // Only ShowInPrepare, ShowIn, ShowText and ShowOut do work per update; the other states
        // wait for an animation callback or a tap.
        if (_textStatus == NPCGuideStepStatus.None)
        {
        }
        else if (_textStatus == NPCGuideStepStatus.ShowInPrepare)
        {
            ShowInPrepareEvent();
        }
        else if (_textStatus == NPCGuideStepStatus.ShowIn)
        {
            ShowInEvent();
        }
        else if (_textStatus == NPCGuideStepStatus.ShowTextPrepare)
        { }
        else if (_textStatus == NPCGuideStepStatus.ShowText)
        {
            // Print is called each update while it returns true; a false result, or no typing
            // effect at all, ends the text animation.
            if (_typingEffect != null)
            {
                //打字机动画未执行完成
                bool r = _typingEffect.Print();
                if (!r)
                {
                    NPCTextAnimationFinish();
                }
            }
            else
            {
                NPCTextAnimationFinish();
            }
        }
        else if (_textStatus == NPCGuideStepStatus.ShowTextEnd)
        { }
        else if (_textStatus == NPCGuideStepStatus.ShowOutPrepare)
        { }
        else if (_textStatus == NPCGuideStepStatus.ShowOut)
        {
            ShowOutEvent();
        }
    }
    //重载界面信息
    void ReloadNpcMainView()
    {
        var textConfig = GetTextData(_playTextIndex);
        UpdateNpcDialogText(textConfig);
        if (_typingEffect != null)
        {
            _typingEffect = null;
        }

    }
    public virtual void UpdateNpcDialogText(GuideTextConfig textDict)
    {
        //插入信息
        if (Global.Instance.HadGuideLayer())
        {
            // HasInput goes to the layer and, through SetNpcDialogArrowVisible, hides the tips
            // arrow when true.
            Global.Instance.GuideLayer.ReloadNPCDialogText(textDict.Text, textDict.Location, textDict.HasInput);
            SetNpcDialogArrowVisible(textDict.HasInput);
        }
    }
    //事件
    public virtual void ShowInPrepareEvent()
    {
        // Sets the text and starting position for the current entry, then enters ShowIn. On the
        // next update this moves to ShowTextPrepare, which starts the show-in animation.
        ReloadNpcMainView();
        RestNPCAnimationView();
        TextStatus = NPCGuideStepStatus.ShowIn;
    }
    public virtual void ShowInEvent()
    {

        TextStatus = NPCGuideStepStatus.ShowTextPrepare;
    }
    public virtual void ShowTextPrepareEvent()
    {
        PlayNPCAnimation();
    }
    public virtual void ShowOutEvent()
    {
        StepComplete();
        TextStatus = NPCGuideStepStatus.None;
    }
    public virtual void ShowOutPrepareEvent()
    {

    }
    public virtual bool CanTouchEvent()
    {
        return true;
    }

    public virtual void ShowTextEndEvent()
    {

    }

    //事件
    //NPC文本点击结束（非下一步操作）
    public virtual void NPCTextTouchFinish()
    {
        // Only reached when the current index is below Count - 1, so a next entry exists. E.g.
        // current "leftup" and next "rightup" blocks touches and plays the hide animation, whose
        // callback advances the index and re-enters ShowInPrepare.
        var nextIndex = _playTextIndex + 1;
        var nextTextConfig = GetTextData(nextIndex);
        var nextLocation = nextTextConfig.Location;
        var currentTextConfig = GetTextData(_playTextIndex);
        var currentLocation = currentTextConfig.Location;
        if (!nextLocation.Equals(currentLocation))
        {
            Global.Instance.SetTouchStatus(GuideNodeLayerTouchStatus.Block);
            //位置不一样，播放隐藏动画
            PlayShowOutAnimation(currentLocation, false);
        }
        else
        {
            // Same location: the index advances and the dialog redraws in place, skipping the hide
            // and show animations.
            _playTextIndex = _playTextIndex + 1;
            //重设界面
            ReloadNpcMainView();
            TextStatus = NPCGuideStepStatus.ShowIn;
        }
    }
    //NPC文本动画结束
    public virtual void NPCTextAnimationFinish()
    {
        if (_typingEffect != null)
        {
            _typingEffect = null;
        }
        TextStatus = NPCGuideStepStatus.ShowTextEnd;
    }

    //NPC文本点击结束（下一步操作）
    public virtual void NPCTextFinishAndComplete()
    {

        // Last text: hiding with end true makes the callback enter ShowOut, whose update completes
        // the step.
        var textData = GetTextData(_playTextIndex);
        string location = textData.Location;
        PlayShowOutAnimation(location, true);
    }

    //NPC文本动画隐藏结束
    public virtual void NPCTextShowOutAnimationComplete()
    {
        TextStatus = NPCGuideStepStatus.ShowOut;
    }

    //动画播放完成退出功能
    protected void TouchGuideLayerMaskEvent()
    {
        // Taps are ignored when no text is active or when this step is not the guide's current
        // step.
        if (TextStatus == NPCGuideStepStatus.None)
        {
            return;
        }
        bool guiding = IsGuidingStep();

        if (!guiding)
        {
            return;
        }
        //设置事件型状态
        if (_textStatus == NPCGuideStepStatus.ShowText)
        {
            // A tap during typing cancels it, redraws the full text and finishes the animation;
            // with no typing effect the tap does nothing here.
            if (_typingEffect != null)
            {
                _typingEffect.Cancel();
                var textConfig = GetTextData(_playTextIndex);
                UpdateNpcDialogText(textConfig);
                NPCTextAnimationFinish();
            }
        }
        else if (_textStatus == NPCGuideStepStatus.ShowTextEnd)
        {
            bool canTouch = CanTouchEvent();
            if (canTouch)
            {
                if (_hadTexts)
                {
                    // E.g. with 3 texts, taps at index 0 and 1 advance and the tap at index 2
                    // hides and completes.
                    if (this._playTextIndex >= this._textList.Count - 1)
                    {
                        //播放完成且点击提交
                        NPCTextFinishAndComplete();
                    }
                    else
                    {
                        //播放完成 点击后播放下一次
                        NPCTextTouchFinish();
                    }
                }
                else
                {
                    StepComplete();
                    return;
                }
            }
        }

    }

    public void RestNPCAnimationView()
    {
        // Positions the dialog for the current entry's location before it is shown.
        var textConfig = GetTextData(_playTextIndex);
        var location = textConfig.Location;
        Global.Instance.GuideLayer.NPCDialogAnimationPrepare(location);
    }
    public void PlayNPCAnimation()
    {
        var guidelayer = Global.Instance.GuideLayer;
        // ShowText is entered only from this callback, so typing handling begins after the show-in
        // animation ends.
        guidelayer.PlayShowInAnimation(() =>
        {
            TextStatus = NPCGuideStepStatus.ShowText;
        });
    }

    public void PlayShowOutAnimation(string location, bool end)
    {
        // ShowOutPrepare has no per-update work, so the step waits for this callback.
        TextStatus = NPCGuideStepStatus.ShowOutPrepare;
        var guideLayer = Global.Instance.GuideLayer;
        guideLayer.PlayShowOutAnimation(location, () =>
        {
            if (end)
            {
                //播放完成,隐藏所有
                NPCTextShowOutAnimationComplete();
            }
            else
            {
                // The index advances only after hiding, so the next entry is prepared at its own
                // location.
                _playTextIndex = _playTextIndex + 1;
                //将状态设置为准备进入动画
                TextStatus = NPCGuideStepStatus.ShowInPrepare;
            }
            // Restores touches blocked in NPCTextTouchFinish and resets the dialog at the location
            // that was just hidden.
            Global.Instance.SetTouchStatus(GuideNodeLayerTouchStatus.Normal);
            Global.Instance.GuideLayer.NPCDialogAnimationPrepare(location);
        });
    }

    public void SetGestures(GObject targetObj, GObject areaObj, GObject bgAreaObj, string gesturesTypeString = null)
    {
        // A null gesture type falls back to the config's; the gesture, effect and animation flags
        // always come from Config.
        if (gesturesTypeString == null)
        {
            gesturesTypeString = Config.GesturesTypeString;
        }
        bool hadGs = Config.HadGestures;
        bool hadEff = Config.HadEffect;
        bool hadGsAni = Config.HadAni;
        Global.Instance.GuideLayer.PlayGesturesNode(gesturesTypeString, hadGs, hadEff);
        Global.Instance.GuideLayer.PointToTarget(targetObj, areaObj, bgAreaObj, hadGsAni);
    }

    void SetNpcDialogArrowVisible(bool hideArrow)
    {
        var npcDialogNode = Global.Instance.GuideLayer.GetNpcDialogNode();
        // True hides the arrow: the tips label shows only when HasInput is false.
        npcDialogNode.npcTextNode.tipsLabel.visible = !hideArrow;
    }

    public void SetGesturesMoveAnimation(GObject targetObj)
    {
        Global.Instance.GuideLayer.RunMoveAnimation(targetObj);
    }
    public void PlayGesturesAnimation()
    {

    }
}
