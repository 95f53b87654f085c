using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;
using GameSDK;
using UnityEngine;
using WorldMapUI;

/// <summary>
/// Sends a "guide8_end" tracking scene event with the current user id, then runs the base
/// popup-check processing.
/// </summary>
public class Guide8GuideStep3 : PopupCheckGuideStep
{
    #region mono

    public Guide8GuideStep3()
    {
    }
    
    public override void StepProcess()
    {
        ChannelManager.Instance.TrackingScene(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, "guide8_end");
        
        base.StepProcess();
    }

    #endregion
}
