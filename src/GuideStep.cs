/*
 * Base for one step of a guide: it holds the step config, the guide config and the guide's
 * instance data, and moves through GuideStepStatus states. Init binds the configs and resets the
 * status to None. Start registers the completion notifications and sets the guide layer
 * background, and each UpdateStatus call advances one state. Completion records the step in
 * GuideDataHandler and either ends the guide at once or, on a later update, asks GuideData for the
 * next step. Stop removes every registration owned by this step.
 */
using UnityEngine;
using FairyGUI;
using DG.Tweening;

public class GuideStep
{
    public GuideConfig GuideConfig;
    public GuideStepConfig Config;
    public GuideData GuideData;
    public GuideStepStatus Status;
    protected bool _isDestroyed = false;
    public const string GuideStepResourceNameAnything = "anything";
    /// <summary>
    /// True only for a non-null, non-empty notification name.
    /// </summary>
    public bool HadStepCompleteNotification
    {
        get
        {
            string stepCompleteNotification = Config.StepCompleteNotification;
            return stepCompleteNotification != null && stepCompleteNotification != string.Empty;
        }
    }
    public void Init(GuideStepConfig stepConfig, GuideConfig guideConfig)
    {
        Config = stepConfig;
        GuideConfig = guideConfig;
        // Looked up by guide id; if null, StepComplete records nothing and StepEnd and StepIn skip
        // their GuideData calls.
        GuideData = DataHandler<GuideDataHandler>.Instance.GetGuideInstanceData(guideConfig.Id);
        ResetStatus();
    }

    public virtual void Start()
    {
        if (Config.StepCompleteNotification != null)
        {
            // Each handler is registered with this step as owner, the same owner Stop passes to
            // RemoveRegister.
            GameLib.NotificationCenter.NotificationCenter.Default.Register(Config.StepCompleteNotification, this, (msg) =>
            {
                HandlerStepComplete();
            });
        }
        if (Config.StepCompleteByShowWindow && Config.ResourceName != null)
        {
            // UserInfo carries the shown window's resource name; only a match with
            // Config.ResourceName completes the step, and other windows are ignored.
            GameLib.NotificationCenter.NotificationCenter.Default.Register("PopupWindowOnShowNotification", this, delegate (GameLib.NotificationCenter.NotificationMessage msg)
            {
                object userInfo = msg.UserInfo;
                string resourceName = ObjectConvert.toString(userInfo, null);
                if (resourceName == Config.ResourceName)
                {
                    HandlerStepComplete();
                }
            });
        }
        if (Config.StepCompleteByHideWindow && Config.ResourceName != null)
        {
            GameLib.NotificationCenter.NotificationCenter.Default.Register("PopupWindowOnHideNotification", this, delegate (GameLib.NotificationCenter.NotificationMessage msg)
            {
                object userInfo = msg.UserInfo;
                string resourceName = ObjectConvert.toString(userInfo, null);
                if (resourceName == Config.ResourceName)
                {
                    HandlerStepComplete();
                }
            });
        }
        _isDestroyed = false;
        Status = GuideStepStatus.Start;
        Global.Instance.GuideLayer.SetBackgroundVisible();
        // Background steps fade the backdrop in through a tween sequence; steps without one set
        // its alpha to 0 immediately.
        if (Config.HadBackground)
        {
            if (Global.Instance.GuideLayer != null)
            {
                var sequence = FairyGUIAction.CreateSequence(Global.Instance.GuideLayer.bgGuideNode, true);
                sequence.Append(FairyGUI.GObjectConvert.DoTweenFade(Global.Instance.GuideLayer.bgGuideNode, 1.0f, 0.1f));
            }
        }
        else
        {
            if (Global.Instance.GuideLayer != null)
            {
                Global.Instance.GuideLayer.bgGuideNode.alpha = 0.0f;
            }
        }
    }

    public void Stop()
    {
        // Marks the step destroyed so the list touch helpers become no-ops, then returns the
        // status to None.
        _isDestroyed = true;
        GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister(this);
        Status = GuideStepStatus.None;
    }

    public virtual void ResetStatus()
    {
        Status = GuideStepStatus.None;
    }

    //完成
    public virtual void HandlerStepComplete()
    {
        // Notifications can arrive while another step is current, so completion applies only when
        // this is the guide's current step.
        var guiding = IsGuidingStep();
        if (guiding)
        {
            StepComplete();
        }
    }

    public virtual void StepPrepare()
    {
        Status = GuideStepStatus.Prepare;
    }
    public virtual void StepProcess()
    {
        Status = GuideStepStatus.Process;
    }
    public virtual void StepComplete()
    {
        // Idempotent: a repeat call after completion returns without recording the step twice.
        if (Status == GuideStepStatus.Complete)
        {
            return;
        }
        if (GuideData == null)
        {
            return;
        }
        Status = GuideStepStatus.Complete;
        DataHandler<GuideDataHandler>.Instance.StepCompleteGuideDataById(GuideConfig.Id, Config.Id);
        // With NeedGuideEnd the whole guide ends now; otherwise the step stays in Complete until
        // UpdateStatus calls StepIn.
        if (Config.NeedGuideEnd)
        {
            //结束
            StepEnd();
        }
    }
    public virtual void StepEnd()
    {
        // Handlers are removed first so no notification reaches this step after the guide data is
        // ended.
        Stop();
        if (GuideData != null)
        {
            GuideData.EndGuide();
        }
    }
    public virtual void StepIn()
    {
        if (GuideData != null)
        {
            GuideData.NextStep();
        }
    }
    /// <summary>
    /// One transition per call: Start to Prepare to Process. While in Process, ProcessUpdateStatus
    /// runs on every call until something completes the step, and in Complete every call runs
    /// StepIn; None does nothing.
    /// </summary>
    public virtual void UpdateStatus()
    {
        if (Status == GuideStepStatus.Start)
        {
            StepPrepare();
        }
        else if (Status == GuideStepStatus.Prepare)
        {
            StepProcess();
        }
        else if (Status == GuideStepStatus.Process)
        {
            ProcessUpdateStatus();
        }
        else if (Status == GuideStepStatus.Complete)
        {
            //完成步骤，进行扫尾工作
            StepIn();
        }
    }
    protected virtual void ProcessUpdateStatus()
    {

    }
    public virtual bool IsGuidingStep()
    {
        // True only while a guide runs and both its current step id and guide id equal this
        // step's; a step whose GuideConfig was cleared is never current.
        if (!DataHandler<GuideDataHandler>.Instance.IsGuiding)
        {
            return false;
        }
        var guideData = DataHandler<GuideDataHandler>.Instance.CurrentGuideData;
        if (guideData == null)
        {
            return false;
        }
        if (guideData.GuideCurrentStep == null)
        {
            return false;
        }
        if (GuideConfig == null)
        {
            return false;
        }
        return guideData.GuideCurrentStep.Config.Id == Config.Id && guideData.GuideConfig.Id == GuideConfig.Id;
    }

    protected bool CheckListHadScrollPane(GList list)
    {
        // Guard for the touch helpers: false after Stop, for a null list, or for a list without a
        // scroll pane.
        if (_isDestroyed)
        {
            return false;
        }
        if (list == null)
        {
            return false;
        }
        if (list.scrollPane == null)
        {
            return false;
        }
        return true;
    }

    public virtual void ClearGuideData()
    {
        Stop();
        // With GuideConfig null, IsGuidingStep returns false from now on.
        GuideConfig = null;
    }
    protected virtual void ForbiddenTouchEffect(GList list)
    {
        if (CheckListHadScrollPane(list))
        {
            // Disables touch scrolling on the list's scroll pane; RestListTouchEffect turns it
            // back on under the same guard.
            list.scrollPane.touchEffect = false;
        }
    }
    protected virtual void RestListTouchEffect(GList list)
    {
        if (CheckListHadScrollPane(list))
        {
            list.scrollPane.touchEffect = true;
        }
    }
}
