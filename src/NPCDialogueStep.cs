/*
 * NPC dialogue step whose StepPrepare runs the base preparation at most once until StepComplete or
 * StepEnd clears _doPrepare. After Stop the flag is still set, but the base preparation is
 * skipped.
 */
using UnityEngine;
using FairyGUI;

//NPC步骤指导
public class NPCDialogueStep : NPCGuideStep
{
    bool _doPrepare = false;
    public override void StepPrepare()
    {
        if (!_doPrepare)
        {
            _doPrepare = true;
            if (_isDestroyed)
            {
                return;
            }
            base.StepPrepare();
        }
    }

    public override void StepComplete()
    {
        _doPrepare = false;
        base.StepComplete();
    }
    public override void StepEnd()
    {
        _doPrepare = false;
        base.StepEnd();
    }

}
