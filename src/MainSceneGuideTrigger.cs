/*
 * Lets a guide step fire only when no event is active on the main scene and no popup window is on
 * top.
 */
using UnityEngine;

public class MainSceneGuideTrigger : GuideTrigger
{
	protected override void CheckTrigger ()
	{
		// Reset first, so each early return leaves the trigger off.
		Triggered = false;

		if (EducationUI.EducationNode.Instance.mainData.currentEventData.isEvent)
		{
			return;
		}

		IPopupWindow window = SingletonData<PopupManager>.Instance.GetTopWindow();
		// 夸张点来说 如果当前有面板显示出来 那么该教程不能触发
		if (window != null)
		{
			return;
		}

		Triggered = true;
	}
}
