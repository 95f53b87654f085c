/*
 * Dialogue step whose only addition is a "guide8_begin" tracking scene event with the current user
 * id, sent after the base processing.
 */
using EducationUI;
using FairyGUI;
using GameSDK;
using UnityEngine;

public class Guide8GuideStep1 : NPCDialogueStep
{
    #region mono

    public Guide8GuideStep1()
    {
        
    }

    public override void StepProcess()
    {
        base.StepProcess();

        ChannelManager.Instance.TrackingScene(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, "guide8_begin");
    }

    #endregion
}
