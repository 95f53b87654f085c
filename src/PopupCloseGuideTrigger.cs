/*
 * A guide trigger that rechecks whenever a popup window hides and fires only when no popup remains
 * on top. It registers for the hide notification when constructed and removes that registration in
 * ClearNotification.
 */
using UnityEngine;
using GameLib.NotificationCenter;

public class PopupCloseGuideTrigger : GuideTrigger
{
	public PopupCloseGuideTrigger()
	{
		NotificationCenter.Default.Register ("PopupWindowOnHideNotification", this, triggerEvent);
	}

	private void triggerEvent (GameLib.NotificationCenter.NotificationMessage msg)
	{
		string resourceName = msg.UserInfo.ToString ();
		// A null or empty configured resource name reacts to any popup; otherwise the trigger
		// reacts only to the popup whose name matches msg.UserInfo.
		if (this.GuideConfig.Trigger.ResourceName == null || this.GuideConfig.Trigger.ResourceName.Length == 0 || this.GuideConfig.Trigger.ResourceName == resourceName)
			CheckCanOperation ();
	}

	protected override void ClearNotification ()
	{
		NotificationCenter.Default.RemoveRegister ("PopupWindowOnHideNotification", this, triggerEvent);
	}

	protected override void CheckTrigger ()
	{
		Triggered = false;
		IPopupWindow window = SingletonData<PopupManager>.Instance.GetTopWindow ();
		// 夸张点来说 如果当前有面板显示出来 那么该教程不能触发
		if (window != null) {
			return;
		}
		Triggered = true;
	}
}
