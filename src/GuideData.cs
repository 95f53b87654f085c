/*
 * Runs one tutorial guide. GuideData holds a guide's saved progress and config, builds its trigger
 * and step objects from type names through GuideObjectFactory, and runs the steps in order; the
 * remaining classes are concrete steps driven by UI notifications and touches. Init must run
 * before any list work, and UpdateGuideConfig must run before CreateCondition or Start.
 * CheckGuideTriggere checks the triggers and, when they pass, makes this guide current in
 * GuideDataHandler and calls Start, which rebuilds the steps and runs the first one. Observers are
 * registered under the owning instance, so each one is removed by that instance.
 */
using System.Collections.Generic;
using GameLib.NotificationCenter;
using Crosstales.BWF.Manager;
using UnityEngine;
using GameLib;


public class GuideData {
    /// <summary>
    /// Set only through UpdateGuideConfig; CreateCondition, InitStep, GetStepConfig and the factory
    /// all read it, so it must be set before they run.
    /// </summary>
    public GuideConfig GuideConfig { get; private set; }
    /// <summary>
    /// 运行时数据
    /// </summary>
    public Dictionary<string, object> Data { get; private set; }
    /// <summary>
    /// These four fields are refreshed from Data by ReloadData.
    /// </summary>
    public int CompleteCount;
    public int TriggerCount;

    public bool Complete;
    /// <summary>
    /// Read from saved data; unrelated to StepIndex, which is a position in StepList.
    /// </summary>
    public int StepId;

    public ExtendList<GuideTrigger> ConditionList { get; private set; }
    public ExtendList<GuideStep> StepList { get; private set; }
    /// <summary>
    /// 额外数据用于临时存储每一步中的数据
    /// </summary>
    public Dictionary<string, object> ExtraData { get; private set; }
    /// <summary>
    /// Position of the running step in StepList; Start sets it to 0 and NextStep never moves it
    /// past the last index.
    /// </summary>
    public int StepIndex;
    public GuideStep GuideCurrentStep { get; private set; }
    /// <summary>
    /// With an empty StepList, Count - 1 is -1, so this is false.
    /// </summary>
    public bool IsLastStep => StepIndex == StepList.Count - 1;

    /// <summary>
    /// 重载数据
    /// </summary>
    /// <param name="data"></param>
    public void ReloadData(Dictionary<string,object> data) {
	    // When isEmpty reports the input empty, Data and the four progress fields keep their
	    // previous values.
	    if (DictionaryConvert.isEmpty(data)) {
		    return;
	    }
	    // The first non-empty dictionary becomes Data by reference, not by copy, so later changes
	    // to Data change that same dictionary.
	    if (Data == null) {
		    Data = data;
	    }else {
		    DictionaryConvert.addEntriesFromDictionary(Data, data);
	    }
	    // Re-read after every merge so the fields match the merged data; a missing key gives 0 or
	    // false.
	    this.CompleteCount = DictionaryConvert.intValue(Data, "completeCount", 0);
	    this.TriggerCount = DictionaryConvert.intValue(Data, "triggerCount", 0);
	    this.Complete = DictionaryConvert.boolValue(Data, "complete", false);
	    this.StepId = DictionaryConvert.intValue(Data, "stepId", 0);
    }

    /// <summary>
    /// 更新配置数据
    /// </summary>
    /// <param name="config"></param>
    public void UpdateGuideConfig(GuideConfig config) {
	    this.GuideConfig = config;
    }
    /// <summary>
    /// 为了reload
    /// </summary>
    public void Init() {
	    ClearExtraData();
	    if (ConditionList == null) {
		    ConditionList = new ExtendList<GuideTrigger>();
	    }else {
		    ConditionList.Clear();
	    }
	    
	    if (StepList == null) {
		    StepList = new ExtendList<GuideStep>();
	    }else {
		    StepList.Clear();
	    }
    }

    /// <summary>
    /// Allocates on first use so ExtraData is never null afterward, and empties it otherwise.
    /// </summary>
    public void ClearExtraData() {
	    if (ExtraData == null) {
		    ExtraData = new Dictionary<string, object>();
	    }else {
		    ExtraData.Clear();
	    }
    }
    /// <summary>
    /// Every trigger and step gets ClearGuideData before the lists are emptied; unlike ClearStep,
    /// steps are not stopped and GuideCurrentStep keeps its value.
    /// </summary>
    public void ClearTriggerAndStep() {
	    //引导的触发
	    foreach (var trigger in ConditionList.ToArray) {
		    trigger.ClearGuideData();
	    }
	    //引导的步骤
	    foreach (GuideStep step in StepList.ToArray) {
		    step.ClearGuideData();
	    }
	    ConditionList.Clear();
	    StepList.Clear();
    }
    /// <summary>
    /// Returns triggers and steps to their initial status without removing them from the lists.
    /// </summary>
    public void ResetTriggerAndStep() {
	    ResetTrigger();
	    ResetStep();
    }
    /// <summary>
    /// Builds one trigger per name in the config's condition list, in config order; triggers
    /// already in the list are dropped without ClearGuideData.
    /// </summary>
    public void CreateCondition() {
	    ConditionList.Clear();
	    //引导的触发
	    foreach (string triggerName in this.GuideConfig.Trigger.Condition.List) {
		    GuideTrigger trigger = GuideObjectFactory.NewGuideTrigger(triggerName, this);
		    ConditionList.Add(trigger);
	    }
    }
    
    /// <summary>
    /// 通用触发条件判断
    /// </summary>
    /// <returns></returns>
    public bool GuideTriggered() {
	    bool bo = true;
	    //引导的触发
	    foreach (var trigger in ConditionList.ToArray) {
		    bool b = trigger.GuideTriggered();
		    if (!b) {
			    bo = false;
			    break;
		    }
	    }

	    if (!bo) {
		    ResetTrigger();
	    }
	    ClearUserData();
	    return bo;
    }
    /// <summary>
    /// 检查公共触发条件看是否可以开始新手引导
    /// </summary>
    /// <returns></returns>
    public bool CheckGuideTriggere() {
	    bool bo = GuideTriggered();
	    if (bo) {
		    Global.Instance.CreateGuideLayerNode();
		    DataHandler<GuideDataHandler>.Instance.CurrentGuideData = this;
		    DataHandler<GuideDataHandler>.Instance.IsGuiding = true;
		    Global.Instance.controlType = GlobalControlType.Guide;
		    Start();
		    DataHandler<GuideDataHandler>.Instance.StepCompleteGuideData(this,GuideCurrentStep.Config.Id);
	    }
	    return bo;
    }
    /// <summary>
    /// Resets every trigger without removing any from ConditionList.
    /// </summary>
    public void ResetTrigger() {
	    //引导的触发
	    foreach (var trigger in ConditionList.ToArray) {
		    trigger.ResetTrigger();
	    }
    }
    /// <summary>
    /// Clears per-check user data on every trigger; GuideTriggered calls this after each check.
    /// </summary>
    public void ClearUserData() {
	    //引导的触发
	    foreach (var trigger in ConditionList.ToArray) {
		    trigger.ClearUserData();
	    }
    }
    /// <summary>
    /// Resets every step's status and keeps them in StepList.
    /// </summary>
    public void ResetStep() {
	    //引导的步骤
	    foreach (GuideStep step in StepList.ToArray) {
		    step.ResetStatus();
	    }
    }

    /// <summary>
    /// Stops each step before dropping it, and nulls GuideCurrentStep so the next
    /// GetGuideCurrentStep does not stop a discarded step.
    /// </summary>
    public void ClearStep() {
	    //引导的步骤
	    foreach (GuideStep step in StepList.ToArray) {
		    step.Stop();
	    }
	    StepList.Clear();
	    GuideCurrentStep = null;
    }

    /// <summary>
    /// Appends one step per config entry in order, so StepIndex n matches the nth entry of
    /// GuideConfig.Step. It does not clear first; Start calls ClearStep before it.
    /// </summary>
    public void InitStep() {
	    //引导的步骤
	    foreach (var stepConfig in this.GuideConfig.Step) {
		    GuideStep step = GuideObjectFactory.NewGuideStep(stepConfig, this);
		    StepList.Add(step);
	    }
    }
    /// <summary>
    /// Stops the previous step before starting the one at StepIndex; if both are the same object,
    /// that step is stopped and started again.
    /// </summary>
    public void GetGuideCurrentStep() {
	    if (GuideCurrentStep != null) {
		    GuideCurrentStep.Stop();
	    }
	    GuideCurrentStep = StepList[StepIndex];
	    GuideCurrentStep.Start();
	    Debug.Log("guide.GetGuideCurrentStep." + GuideCurrentStep.Config.InstanceName);
    }
    /// <summary>
    /// On the last step the index does not move, so the same step is restarted. Example: with 3
    /// steps and StepIndex 2, next is 3, which is not below 3, so StepIndex stays 2.
    /// </summary>
    public void NextStep() {
	    int next = StepIndex + 1;
	    if (next < StepList.Count) {
		    StepIndex = next;
	    }
	    GetGuideCurrentStep();
    }

    /// <summary>
    /// Linear search over the config, not StepList; returns the first entry with the id, or null
    /// when none matches.
    /// </summary>
    public GuideStepConfig GetStepConfig(int stepId) {
	    foreach (var stepConfig in this.GuideConfig.Step) {
		    if (stepConfig.Id == stepId) {
			    return stepConfig;
		    }
	    }
	    return null;
    }
    public void EndGuide() {
	    DataHandler<GuideDataHandler>.Instance.EndGuideData();
    }
    /// <summary>
    /// Both observers are registered with this as owner so Stop can remove them by owner. ClearStep
    /// before InitStep makes a repeated Start rebuild the list from config instead of appending to
    /// it.
    /// </summary>
    public void Start() {
	    NotificationCenter.Default.Register("PopupWindowOnShowNotification", this, (msg) => {
		    var resourceName = ObjectConvert.toString(msg.UserInfo, null);
		    HandlerPopupWindowOnShowStepComplete(resourceName);
	    });
	    NotificationCenter.Default.Register("PopupWindowWillHideNotification", this, (msg) => {
		    var resourceName = ObjectConvert.toString(msg.UserInfo, null);
		    HandlerPopupWindowOnHideStepComplete(resourceName);
	    });
	    ClearStep();
	    InitStep();
		    
	    this.StepIndex = 0;
	    this.GetGuideCurrentStep();
    }
    /// <summary>
    /// Unregisters the popup observers before clearing, so no notification reaches cleared triggers
    /// or steps.
    /// </summary>
    public void Stop() {
	    NotificationCenter.Default.RemoveRegister("PopupWindowOnShowNotification", this);
	    NotificationCenter.Default.RemoveRegister("PopupWindowWillHideNotification", this);
	    ClearTriggerAndStep();
    }
    /// <summary>
    /// True only when a guide is running, the current guide has this guide's config Id, it has a
    /// current step, and that step's config does not set NotCheckPopup.
    /// </summary>
    bool CommonHandlerGuideStatus() {
	    if (!DataHandler<GuideDataHandler>.Instance.IsGuiding) {
		    return false;
	    }
	    if (this.GuideConfig == null) {
		    return false;
	    }
	    GuideData currentGuideData = DataHandler<GuideDataHandler>.Instance.CurrentGuideData;
	    if (currentGuideData == null) {
		    return false;
	    }
	    // Guides are matched by config Id, not by reference, so another GuideData with the same
	    // config Id also passes.
	    if (currentGuideData.GuideConfig.Id != this.GuideConfig.Id) {
		    return false;
	    }

	    if (currentGuideData.GuideCurrentStep == null) {
		    return false;
	    }
	    var guideStep = currentGuideData.GuideCurrentStep;
	    if (guideStep.Config.NotCheckPopup) {
		    return false;
	    }
	    return true;
    }

    private void HandlerPopupWindowOnShowStepComplete(string resourceName) {
	    
    }

    private void HandlerPopupWindowOnHideStepComplete(string resourceName) {
    }

    /// <summary>
    /// Forwards to the current step; does nothing before Start or after ClearStep.
    /// </summary>
    public void UpdateStatus() {
	    if (GuideCurrentStep == null) {
		    return;
	    }
	    GuideCurrentStep.UpdateStatus();
    }
}

/// <summary>
/// Turns configured type names into step and trigger objects by reflection and calls Init on each
/// with the guide's config.
/// </summary>
public class GuideObjectFactory {
	    public static GuideStep NewGuideStep(GuideStepConfig stepConfig, GuideData guideData) {
		    // Type.GetType with a plain name looks in the calling assembly and the core library,
		    // so InstanceName must be the full type name, namespace included.
		    var stepClassType = System.Type.GetType(stepConfig.InstanceName);
			if(stepClassType == null) {
				var error = string.Format("没找到步骤实例：guideId:{0}, guideName:{1}, stepId:{2}, step instanceName:{3}",
					guideData.GuideConfig.Id, guideData.GuideConfig.GuideName, stepConfig.Id, stepConfig.InstanceName);
				Debug.LogError(error);
			}
			GuideStep step = System.Activator.CreateInstance(stepClassType) as GuideStep;

		    // The step gets its own config and the whole guide config.
		    step.Init(stepConfig, guideData.GuideConfig);
		    return step;
	    }

	    public static GuideTrigger NewGuideTrigger(string triggerName, GuideData guideData) {
		    var triggerClassType = System.Type.GetType(triggerName);
			if(triggerClassType == null) {
				var error = string.Format("没找到触发实例：guideId:{0}, guideName:{1}, triggerName:{2}",
					guideData.GuideConfig.Id, guideData.GuideConfig.GuideName, triggerName);
				Debug.LogError(error);
			}
			GuideTrigger trigger = System.Activator.CreateInstance(triggerClassType) as GuideTrigger;
		    trigger.Init(guideData.GuideConfig);
		    return trigger;
	    }
	    
}


/// <summary>
/// 检查是否有弹窗以及相等的资源出现
/// </summary>
public class PopupCheckGuideStep : NPCGuideStep {
	/// <summary>
	/// Seconds gathered since the last popup check; _delay is the check interval.
	/// </summary>
	float _currentDelay;
	float _delay;
	/// <summary>
	/// Each time step processing begins, the timer restarts with a 0.5 second interval.
	/// </summary>
	public override void StepProcess() {
		base.StepProcess();
		this._currentDelay = 0;
		this._delay = 0.5f;
	}

	/// <summary>
	/// Polls the popup at most every 0.5 seconds instead of every frame. At 60 fps, deltaTime is
	/// about 0.0167, so the check runs about every 30th frame and the timer goes back to 0. The
	/// step completes once the window named by Config.ResourceName exists and reports OnShowWindow.
	/// </summary>
	protected override void ProcessUpdateStatus() {
		base.ProcessUpdateStatus();
		this._currentDelay+= Time.deltaTime;
		if (this._currentDelay < this._delay) {
			return;
		}
		this._currentDelay = 0;
		var window = SingletonData<PopupManager>.Instance.GetWindow(Config.ResourceName);
		if (window != null) {
			if (window.OnShowWindow) {
				HandlerStepComplete();
			}
		}
	}
}

/// <summary>
/// 延迟行为
/// </summary>
public class DelayGuideStep : NPCGuideStep {
	float _currentDelay;
	float _delay;
	public override void StepProcess() {
		base.StepProcess();
		this._currentDelay = 0;
		this._delay = 0.5f;
	}

	/// <summary>
	/// Time is summed from StepProcess on, so at 60 fps the step completes after about 30 frames,
	/// once 0.5 seconds has passed.
	/// </summary>
	protected override void ProcessUpdateStatus() {
		base.ProcessUpdateStatus();
		this._currentDelay+= Time.deltaTime;
		if (this._currentDelay >= this._delay) {
			HandlerStepComplete();
		}
	}
}

/// <summary>
/// 输入，并显示后刷新文章
/// </summary>
public class NPCDialogueInputStep : NPCDialogueStep {
	/// <summary>
	/// Placeholder text put on the input label when a text entry with input finishes showing.
	/// </summary>
	public string promptTextString;
	/// <summary>
	/// Set once a name has been accepted and saved; after that, ModifiedName and UpdateNameEvent
	/// return at once.
	/// </summary>
	bool _inputEnd = false;
	/// <summary>
	/// True from the end of an input text until a name is accepted; RequestFocus does nothing while
	/// it is false.
	/// </summary>
	bool _canFocus;
	/// <summary>
	/// Set by submit and cleared by focus-out; RequestFocus does nothing while it is set.
	/// </summary>
	bool _onFocusIn;
	/// <summary>
	/// Touching the guide mask calls RequestFocus, and the dialog node stops taking touches while
	/// the step runs.
	/// </summary>
	public override void Start() {
		base.Start();
		NotificationCenter.Default.Register("TouchGuideLayerMaskNotification", this, RequestFocus);
		Global.Instance.GuideLayer.npcDialogNode.touchable = false;
	}

	/// <summary>
	/// Gives the input label keyboard focus with the caret at the start, but only when the current
	/// text asks for input, focus is allowed, and the label is not already focused.
	/// </summary>
	void RequestFocus(NotificationMessage msg) {
		var textData = GetTextData(_playTextIndex);
		if (textData == null) {
			return;
		}
		if (!textData.HasInput) {
			return;
		}
		if (_onFocusIn) {
			return;
		}
		if (!_canFocus) {
			return;
		}
		var guideNodeLayer = Global.Instance.GuideLayer;
		if (guideNodeLayer != null) {
			var npcDialogNode = guideNodeLayer.npcDialogNode;
			var inputText = npcDialogNode.npcTextNode.inputLabel;
			if (inputText.root.focus == inputText) {
				return;
			}
			inputText.caretPosition = 0;
			inputText.RequestFocus();
		}
	}

	public override void UpdateNpcDialogText(GuideTextConfig textDict) {
		base.UpdateNpcDialogText(textDict);
	}

	/// <summary>
	/// Input handlers and the prompt are set only when the text just shown asks for input, and this
	/// happens before the base end handling.
	/// </summary>
	public override void ShowTextEndEvent() {
		var textData = GetTextData(_playTextIndex);
		if (textData != null) {
			if (textData.HasInput) {
				var guideNodeLayer = Global.Instance.GuideLayer;
				var npcDialogNode = guideNodeLayer.npcDialogNode;
				this._onFocusIn = false;
				this._canFocus = true;
				npcDialogNode.npcTextNode.inputLabel.promptText = promptTextString;
				npcDialogNode.npcTextNode.inputLabel.inputTextField.onSubmit.Add(onSubmitEvent);
				npcDialogNode.npcTextNode.inputLabel.onFocusOut.Add(onFocusOutEvent);
			}
		}

		base.ShowTextEndEvent();
	}

	public override void StepProcess() {
		base.StepProcess();
	}

	/// <summary>
	/// Shared by StepComplete and StepEnd so the touch lock, input handlers and mask observer are
	/// released whichever way the step finishes.
	/// </summary>
	void RemoveEvent() {
		var guideLayer = Global.Instance.GuideLayer;
		if (guideLayer != null) {
			var npcDialogNode = guideLayer.npcDialogNode;
			npcDialogNode.touchable = false;
			npcDialogNode.npcTextNode.inputLabel.onSubmit.Remove(onSubmitEvent);
			npcDialogNode.npcTextNode.inputLabel.onFocusOut.Remove(onFocusOutEvent);
		}
		NotificationCenter.Default.RemoveRegister("TouchGuideLayerMaskNotification", this);
	}
	public override void StepComplete() {
		this.RemoveEvent();
		base.StepComplete();
	}

	public override void StepEnd() {
		this.RemoveEvent();
		base.StepEnd();
	}

	void onSubmitEvent(FairyGUI.EventContext context) {
		this._onFocusIn = true;
		ModifiedName();
	}

	void onFocusOutEvent(FairyGUI.EventContext context) {
		this._onFocusIn = false;
		ModifiedName();
	}

	/// <summary>
	/// Checks run in order: an empty text is ignored silently, then bad words, then length; each
	/// rejection shows ILLEGAL_NAME and leaves the step open for another try. On success the
	/// restaurant name is saved, the UI refreshed, input locked, and TouchGuideLayerMaskEvent moves
	/// the dialogue on.
	/// </summary>
	void ModifiedName() {
		if (this._inputEnd) {
			return;
		}
		var guideLayer = Global.Instance.GuideLayer;
		if (guideLayer == null) {
			return;
		}
		var npcDialogNode = guideLayer.npcDialogNode;
		if (npcDialogNode == null) {
			return;
		}
		var inputText = npcDialogNode.npcTextNode.inputLabel;
		var text = inputText.text;
		if (text == null || text == string.Empty) {
			return;
		}
		bool isContainsBadWords = BadWordManager.Contains(text);
		if (isContainsBadWords) {
			EducationUI.EducationNode.Instance.showNoticeInformationNodeByErrorCode(ServerErrorCode.ILLEGAL_NAME);
			return;
		}
		// Limit as measured by GetUTF8Length. Example: a value of 21 is rejected, while 20 passes.
		int textWidth = text.GetUTF8Length();
		if (textWidth > 20 || textWidth <= 0) {
			EducationUI.EducationNode.Instance.showNoticeInformationNodeByErrorCode(ServerErrorCode.ILLEGAL_NAME);
			return;
		}
		DataHandler<UserBaseDataHandler>.Instance.UpdateRestaurantName(text);
		EducationUI.EducationNode.Instance.updateUserNameUI();
		npcDialogNode.touchable = false;
		this._inputEnd = true;
		_canFocus = false;
		TouchGuideLayerMaskEvent();
	}

	/// <summary>
	/// Requests focus like RequestFocus but with fewer guards; when no text data exists it still
	/// goes on to focus the input.
	/// </summary>
	void UpdateNameEvent(NotificationMessage msg) {
		if (_inputEnd) {
			return;
		}
		var textData = GetTextData(_playTextIndex);
		if (textData != null) {
			if (!textData.HasInput) {
				return;
			}
		}
		var guideNodeLayer =  Global.Instance.GuideLayer;
		if (guideNodeLayer == null) {
			return;
		}
		GuideUI.NpcDialogNode npcDialogNode = guideNodeLayer.npcDialogNode;
		if (npcDialogNode == null) {
			return;
		}
		npcDialogNode.npcTextNode.inputLabel.caretPosition = 0;
		npcDialogNode.npcTextNode.inputLabel.RequestFocus();
	}

	/// <summary>
	/// While the current text asks for input, touches are accepted only after a name is saved;
	/// otherwise they always are.
	/// </summary>
	public override bool CanTouchEvent() {
		var textData = GetTextData(_playTextIndex);
		if (textData != null) {
			if (textData.HasInput) {
				return this._inputEnd;
			}
		}

		return true;
	}
}

public class TouchGuideStep : NPCGuideStep {
	/// <summary>
	/// Observers are registered when the factory constructs the step, before Init. The GuideConfig
	/// check in CheckCanStepEnd ignores notifications while it is null.
	/// </summary>
	public TouchGuideStep() {
        NotificationCenter.Default.Register("GuideStepInTouchBlockButtonNotification", this, (msg) => {
	        CheckCanStepEnd();
        });
		NotificationCenter.Default.Register("PopupWindowOnHideNotification", this, (msg) => {
			CheckCanStepEnd();
		});
		NotificationCenter.Default.Register("PopupWindowOnShowNotification", this, (msg) => {
			CheckCanStepEnd();
		});
	}
	void CheckCanStepEnd(FairyGUI.EventContext context = null) {
        if (GuideConfig != null) {
	        StepEnd();
        }
	}
	public override void StepProcess() {
		base.StepProcess();
		var educationNode = EducationUI.EducationNode.Instance;
		// Added as a capture handler so the step sees the touch before the touched children handle
		// it; StepEnd and StepComplete both remove it.
		educationNode.onTouchBegin.AddCapture(CheckCanStepEnd);
	}

	public override void StepEnd() {
		var educationNode = EducationUI.EducationNode.Instance;
		educationNode.onTouchBegin.RemoveCapture(CheckCanStepEnd);
		base.StepEnd();
	}

	public override void StepComplete() {
		var educationNode = EducationUI.EducationNode.Instance;
		educationNode.onTouchBegin.RemoveCapture(CheckCanStepEnd);
		base.StepComplete();
	}
}
public class Guide10GuideStep1 : NPCDialogueStep {
	int _index = 0;
	/// <summary>
	/// Counts tab-button touches; the step completes when _index has reached _maxIndex.
	/// </summary>
	int _maxIndex = 2;
	/// <summary>
	/// Tab touches count toward completion, and other interactions (clicks, block buttons, popups,
	/// food drags) end the step early.
	/// </summary>
	public override void Start() {
		base.Start();
		_index = 0;
        NotificationCenter.Default.Register("TabBtnTouchNotification", this, (msg) => {
            HandlerComplete();
        });
        NotificationCenter.Default.Register("GuideStepInTouchBlockButtonNotification", this, (msg) => {
	        CheckCanStepEnd();
        });
		NotificationCenter.Default.Register("PopupWindowOnHideNotification", this, (msg) => {
			CheckCanStepEnd();
		});
		NotificationCenter.Default.Register("PopupWindowOnShowNotification", this, (msg) => {
			CheckCanStepEnd();
		});
		NotificationCenter.Default.Register("FoodStartDragNotification", this, (msg) => {
			CheckCanStepEnd();
		});
		NotificationCenter.Default.Register("FoodStopDragNotification", this, (msg) => {
			CheckCanStepEnd();
		});
	}
	void CheckCanStepEnd(FairyGUI.EventContext context = null) {
        if (GuideConfig != null) {
	        StepEnd();
        }
	}
	public override void StepProcess() {
		base.StepProcess();
		var educationNode = EducationUI.EducationNode.Instance;
		if (educationNode == null) {
			StepEnd();
			return;
		}
        // Any click on EducationNode ends the step, since CheckCanStepEnd calls StepEnd once
        // GuideConfig is set.
        educationNode.onClick.AddCapture(CheckCanStepEnd);
		var tapBtn = educationNode.tableNode.tapBtn;
		// The highlight is 1.5 times the tap button's width and shifted up and left. Example: a
		// 100 by 80 button gives a 150 by 150 node placed 30 left and 60 up from the button's
		// position.
		float size = tapBtn.size.x * 1.5f;
		educationNode.tableNode.guideNode.size = new Vector2(size, size);
		educationNode.tableNode.guideNode.xy = tapBtn.xy - new Vector2(tapBtn.size.x * 0.3f, tapBtn.size.y * 0.75f);
		this.SetGestures(tapBtn, educationNode, educationNode.tableNode.guideNode);
	}
 	
	/// <summary>
	/// Check comes before increment: touches with _index 0 and 1 only count, and the third touch,
	/// seen with _index 2, completes the step.
	/// </summary>
	void HandlerComplete() {
		if (_index >= _maxIndex) {
			this.StepComplete();
		}

		_index++;
	}
	public override void StepEnd() {
		var educationNode = EducationUI.EducationNode.Instance;
		if (educationNode != null) {
			educationNode.onClick.RemoveCapture(CheckCanStepEnd);
		}
		base.StepEnd();
	}

	public override void StepComplete() {
		var educationNode = EducationUI.EducationNode.Instance;
		if (educationNode != null) {
			educationNode.onClick.RemoveCapture(CheckCanStepEnd);
		}
		base.StepComplete();
	}
}
/// <summary>
/// Sends a tracking event with the user id when the step starts processing.
/// </summary>
public class Guide11GuideStep1 : NPCDialogueStep {
	public override void StepProcess() {
		base.StepProcess();
		GameSDK.ChannelManager.Instance.TrackingScene(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId,
			"guide11_begin");
	}
}
public class Guide11GuideStep4 : NPCDialogueStep {
	public override void StepProcess() {
		base.StepProcess();
		GameSDK.ChannelManager.Instance.TrackingScene(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId,
			"guide11_end");
	}
}
public class Guide11GuideStep2 : NPCDialogueStep {
	/// <summary>
	/// Completes when the chef button touch notification arrives.
	/// </summary>
	public override void Start() {
		base.Start();
		NotificationCenter.Default.Register("TouchChefBtnNotification", this, (msg) => {
			HandlerComplete();
		});
	}
	void HandlerComplete() {
		this.StepComplete();
	}
	public override void StepProcess() {
		base.StepProcess();
		var educationNode = EducationUI.EducationNode.Instance;
		if (educationNode == null) {
			StepEnd();
			return;
		}

		var chefBtn = educationNode.tableNode.chefBtn;
		float size = chefBtn.size.x * 1.5f;
		educationNode.tableNode.guideNode.size = new Vector2(size, size);
		// Same 1.5 times sizing as the tab step, with a vertical offset of 0.35 of the button
		// height instead of 0.75.
		educationNode.tableNode.guideNode.xy = chefBtn.xy - new Vector2(chefBtn.size.x * 0.3f, chefBtn.size.y * 0.35f);
		this.SetGestures(chefBtn, chefBtn, educationNode.tableNode.guideNode);
	}
}
public class Guide11GuideStep3 : NPCGuideStep {
	public override void Start() {
		base.Start();
		// If the chef is not unlocked, the step ends before its observer is registered.
		var isUnlock = EducationUI.EducationNode.Instance.mainData.checkUnlockChef();
		if (!isUnlock) {
			StepEnd();
			return;
		}
		NotificationCenter.Default.Register("TouchChefExtractBtnNotification", this, (msg) => {
			HandlerComplete();
		});
	}
	void HandlerComplete() {
		this.StepComplete();
	}

	/// <summary>
	/// Finds the chef window's list through several nested nodes; a missing window, main node or
	/// list node ends the step.
	/// </summary>
	public override void StepProcess() {
		base.StepProcess();
		var window = SingletonData<PopupManager>.Instance.GetWindow(nameof(ChefUI.ChefMainNode));
		if (window == null) {
			StepEnd();
			return;
		}
		var chefMainNode = (ChefUI.ChefMainNode)window.MainNode;
		if (chefMainNode == null) {
			StepEnd();
			return;
		}
		var mainNode = chefMainNode.adapterNode.mainNode;
		if (mainNode == null) {
			StepEnd();
			return;
		}
		var list = mainNode.listNode.list;
		_mainList = list;
		ForbiddenTouchEffect(list);
		ChefUI.ExtractButton firstConstructGrid = null;
		// Takes the first non-null child of the list as the gesture target; an empty list ends the
		// step.
		foreach (var item in list.GetChildren()) {
			var grid = (ChefUI.ExtractButton)item;
			if (grid == null) {
				continue;
			}
			firstConstructGrid = grid;
			break;
		}

		if (firstConstructGrid == null) {
			StepEnd();
			return;
		}
		this.SetGestures(firstConstructGrid.bg, firstConstructGrid, mainNode.guideNode);
	}
}


/// <summary>
/// Boss引导剧情1
/// </summary>
public class Guide12GuideStep1 : NPCDialogueStep {
	public override void StepProcess() {
		base.StepProcess();
		GameSDK.ChannelManager.Instance.TrackingScene(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId,
			"guide12_begin");
	}
}
/// <summary>
/// Boss引导剧情1
/// </summary>
public class Guide12GuideStep2 : NPCGuideStep {
	/// <summary>
	/// Tracking is sent before the EducationNode check, so it fires even when the step then ends at
	/// once.
	/// </summary>
	public override void StepProcess() {
		base.StepProcess();
		GameSDK.ChannelManager.Instance.TrackingScene(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId,
			"guide12_end");
		var educationNode = EducationUI.EducationNode.Instance;
		if (educationNode == null) {
			StepEnd();
			return;
		}

		var button = educationNode.getLeftButtonById((int)RoomBtnIdEnum.BOSS);
		// The highlight is twice the boss button's width. The button's position is converted from
		// its parent's coordinates into bossNode's. Example: an 80 wide button gives a 160 node
		// placed 40 left and 40 up from the converted position.
		float size = button.size.x * 2;
		educationNode.bossNode.guideNode.size = new Vector2(size, size);
		var xy = button.parent.TransformPoint(button.xy,educationNode.bossNode);
		educationNode.bossNode.guideNode.xy = xy - new Vector2(size / 4, size / 4);
		this.SetGestures(button, button, educationNode.bossNode.guideNode);
	}
}
/// <summary>
/// Boss引导
/// </summary>
public class Guide13GuideStep1 : NPCDialogueStep {
    public override void Start() {
        base.Start();
        // Every listed interaction, plus any click captured in StepProcess, advances the dialogue
        // through HandlerComplete.
        NotificationCenter.Default.Register("FoodTouchAttackNotification", this, (msg) => {
            HandlerComplete();
        });
		NotificationCenter.Default.Register("GuideStepInTouchBlockButtonNotification", this, (msg) => {
			HandlerComplete();
		});
		NotificationCenter.Default.Register("PopupWindowOnShowNotification", this, (msg) => {
			HandlerComplete();
		});
		NotificationCenter.Default.Register("FoodStartDragNotification", this, (msg) => {
			HandlerComplete();
		});
		NotificationCenter.Default.Register("FoodStopDragNotification", this, (msg) => {
			HandlerComplete();
		});
	}
	public override void StepProcess() {
		base.StepProcess();
		var educationNode = EducationUI.EducationNode.Instance;
		educationNode.onClick.AddCapture(HandlerComplete);
		var tapBtn = educationNode.tableNode.tapBtn;
		float size = tapBtn.size.x * 1.5f;
		educationNode.tableNode.guideNode.size = new Vector2(size, size);
		educationNode.tableNode.guideNode.xy = tapBtn.xy - new Vector2(tapBtn.size.x * 0.3f, tapBtn.size.y * 0.75f);
		this.SetGestures(tapBtn, educationNode, educationNode.tableNode.cuttingBoardNode.guideNode);
	}

	/// <summary>
	/// Plain dialog touches never advance this step; only HandlerComplete does.
	/// </summary>
	public override bool CanTouchEvent() {
		return false;
	}

	/// <summary>
	/// With texts, the last one hides the guide layer and finishes the step, and earlier ones
	/// advance the text. Example: with 3 texts, index 2 reaches Count - 1, so the step finishes.
	/// Without texts the step completes directly.
	/// </summary>
	void HandlerComplete(FairyGUI.EventContext context = null) {
		if (_hadTexts) {
			if (_playTextIndex >= _textList.Count - 1) {
				Global.Instance.GuideLayer.visible = false;
                this.NPCTextFinishAndComplete();
            }
            else {
		        this.NPCTextTouchFinish();
            }
        }
        else {
	        StepComplete();
        }
	}
	public override void StepEnd() {
		var educationNode = EducationUI.EducationNode.Instance;
		educationNode.onClick.RemoveCapture(HandlerComplete);
		base.StepEnd();
	}

	public override void StepComplete() {
		var educationNode = EducationUI.EducationNode.Instance;
		educationNode.onClick.RemoveCapture(HandlerComplete);
		base.StepComplete();
	}
}
public class Guide1GuideStepCommon : NPCDialogueStep {
	/// <summary>
	/// After the base end, calls guideShow, the counterpart of the guideHide call made by
	/// Guide1GuideStep1.
	/// </summary>
	public override void StepEnd() {
		base.StepEnd();
		var educationNode = EducationUI.EducationNode.Instance;
		if (educationNode != null) {
			educationNode.guideShow();
		}
	}
}
public class Guide1GuideStep1 : NPCDialogueStep {
	/// <summary>
	/// Hides the education UI guide elements and sets both Guide1 flags on the guide handler when
	/// the step starts.
	/// </summary>
	public override void Start() {
		base.Start();
		EducationUI.EducationNode.Instance.guideHide();
		DataHandler<GuideDataHandler>.Instance.IsGuide1Cure = true;
		DataHandler<GuideDataHandler>.Instance.IsGuide1Produce = true;
	}
}
