/*
 * Plays hurt and mix animations on the Spine skeletons of a unit, keeping one HurtAnimationObject
 * for each pair of skeleton and block name. Attack notices and mix requests both go through the
 * private unitUnderAttack. That method finds or creates the object, asks it whether it may
 * restart, picks an animation name and restarts the animation. Each update advances every object
 * and removes those that have gone back to Stay. The default hurt block is limited by the unit's
 * UnitHurtAnimation flag and by the object's hurt counter, while other block names skip both
 * checks. Calls to stop and removeAllMixAnimation clear the track of every object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class HurtAnimationDisplay : SkillInterval
{
    public HurtAnimationDisplay()
    {

    }

    /// <summary>
    /// This is the default block name, and it also marks the hurt path: only this block gets the
    /// limit and count checks and posts the start notification.
    /// </summary>
    public static string HurtAnimationBlockName = "HurtAnimationDisplay";

    private bool _normalOver;
    private object _animationNames;
    private int _animationNameIndex;
    private ExtendList<HurtAnimationObject> _hurtObjs;
    private bool _limit;
    private string _blockName;
    private int _hurtCount;
    private int _trackIndex;

    public override void initialize(Dictionary<string, object> parameters)
    {
        base.initialize(parameters);
        _animationNames = DictionaryConvert.objectValue(parameters, "animationName", null);
        _animationNameIndex = 0;
        _hurtObjs = new ExtendList<HurtAnimationObject>();
        _limit = DictionaryConvert.boolValue(parameters, "limit", true);
        _blockName = DictionaryConvert.stringValue(parameters, "blockName", null);
        // A hurt count of 0 is turned into 6 later by the hurtCount setter of HurtAnimationObject.
        _hurtCount = DictionaryConvert.intValue(parameters, "hurtCount", 0);
        _trackIndex = DictionaryConvert.intValue(parameters, "trackIndex", 1);
        _animationNames =  new List<object>() { "hurt" };
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);
        // Sets the unit flag that checkMixAnimation reads while the limit is on.
        this.unit.otherData.UnitHurtAnimation = true;
    }

    public override void update(float dt)
    {
        base.update(dt);

        bool hasRemove = false;
        // Finished objects are stopped inside the loop and removed in one pass after it.
        foreach (HurtAnimationObject item in _hurtObjs.ToArray)
        {
            item.update(dt);
            // An object that was created but never started stays in Stay, so the next update
            // removes it.
            if (item.isDone())
            {
                item.stop();
                hasRemove = true;
            }
        }
        if (hasRemove)
        {
            _hurtObjs.RemoveAll((x) => x.isDone());
        }
    }

    public override void stop()
    {
        foreach (HurtAnimationObject item in _hurtObjs.ToArray)
        {
            item.stop();
        }
        _hurtObjs.Clear();
        base.stop();
    }

    public override bool isDone()
    {
        return _normalOver;
    }

    private bool checkMixAnimation(UnitHurtType type)
    {
        // With the limit off every hurt is allowed; with it on, the result depends only on the
        // unit's UnitHurtAnimation flag.
        if (!_limit)
        {
            return true;
        }

        bool unitHurtAnimation = unit.otherData.UnitHurtAnimation;

        if (!unitHurtAnimation)
        {
            return false;
        }

        return true;
    }

    public override void unitUnderAttack(UnitUnderAttackObject obj)
    {
        // Attack notices never loop, and they use the configured block name if one was given, or
        // the default otherwise.
        string blockName = HurtAnimationBlockName;
        if (_blockName != null)
        {
            blockName = _blockName;
        }
        unitUnderAttack(obj.sa, obj.type, blockName, false);
    }

    public override void addMixAnimation(UnitMixAnimationObject obj)
    {
        base.addMixAnimation(obj);

        SkeletonAnimation sa = obj.sa;
        if (sa == null)
        {
            return;
        }

        string blockName = HurtAnimationBlockName;
        // When this display has its own block name, requests that name a block are ignored;
        // otherwise a block name in the request takes the place of the configured or default one.
        if (_blockName != null && obj.blockNameExist)
        {
            return;
        }

        if (_blockName != null)
        {
            blockName = _blockName;
        }

        if (obj.blockNameExist)
        {
            blockName = obj.blockName;
        }
        unitUnderAttack(sa, obj.type, blockName, obj.loop, obj.animationName);
    }

    private void unitUnderAttack(SkeletonAnimation sa, UnitHurtType type, string blockName = null, bool loop = false, string animation = null)
    {
        // Only the default block is checked by checkMixAnimation; custom blocks skip that check.
        if (blockName == HurtAnimationBlockName)
        {
            bool check = checkMixAnimation(type);
            if (!check)
            {
                return;
            }
        }

        HurtAnimationObject hurtObj = null;
        // There is at most one object per pair of skeleton and block name, and the first match is
        // reused.
        foreach (HurtAnimationObject item in _hurtObjs.ToArray)
        {
            if (item.sa == sa && item.blockName == blockName)
            {
                hurtObj = item;
                break;
            }
        }

        if (hurtObj == null)
        {
            hurtObj = new HurtAnimationObject();
            hurtObj.blockName = blockName;
            hurtObj.mixLoop = loop;
            hurtObj.hurtCount = _hurtCount;
            hurtObj.trackIndex = _trackIndex;
            hurtObj.startWithSa(sa);
            _hurtObjs.Add(hurtObj);
        }
        else if (hurtObj.mixLoop)
        {
            return;
        }

        // checkStatus returns true only while the object is in Stay; for the default block it also
        // counts hits that arrive during a running mix.
        bool ok = hurtObj.checkStatus();
        if (ok)
        {
            string animationName = animation;

            // A name supplied by the caller is used first; otherwise a name is taken from
            // _animationNames when it holds a list.
            if (animationName == null)
            {
                List<object> animationNames = null;
                if (_animationNames is List<object>)
                {
                    animationNames = ObjectConvert.toList(_animationNames, null);
                }

                if (animationNames != null && animationNames.Count > 0)
                {
                    _animationNameIndex = Mathf.Max(_animationNameIndex, animationNames.Count - 1);
                    animationName = ObjectConvert.toString(animationNames[_animationNameIndex], null);
                    _animationNameIndex++;
                    if (_animationNameIndex >= animationNames.Count)
                    {
                        _animationNameIndex = 0;
                    }
                }
            }

            // Without a name, the object stays in Stay and is dropped on the next update.
            if (animationName == null)
            {
                return;
            }

            hurtObj.resetWithAnimationName(animationName);

            if (blockName == HurtAnimationBlockName)
            {
                // Only the default hurt block announces its start, and it passes the unit with the
                // notification.
                noticeCenter.Post("HurtAnimationDisplayStartMixNotification", unit);
            }
        }
    }

    public override void removeMixAnimation(UnitMixAnimationObject obj)
    {
        base.removeMixAnimation(obj);

        SkeletonAnimation sa = obj.sa;
        if (sa == null)
        {
            return;
        }
        string blockName = HurtAnimationBlockName;
        if (_blockName != null && obj.blockNameExist)
        {
            return;
        }

        if (_blockName != null)
        {
            blockName = _blockName;
        }

        if (obj.blockNameExist)
        {
            blockName = obj.blockName;
        }

        // Uses the same block-name resolution as addMixAnimation, so it finds the object that
        // addMixAnimation created.
        HurtAnimationObject hurtObj = null;
        foreach (HurtAnimationObject item in _hurtObjs)
        {
            if (item.sa == sa && item.blockName == blockName)
            {
                hurtObj = item;
                break;
            }
        }

        if (hurtObj != null)
        {
            // Clearing mixLoop lets the running cycle end at its next MixOver and go back to Stay
            // instead of starting again.
            hurtObj.mixLoop = false;
        }
    }

    /// <summary>
    /// Unlike stop, this does not call the base stop; it only stops and drops the objects.
    /// </summary>
    public override void removeAllMixAnimation()
    {
        foreach (HurtAnimationObject item in _hurtObjs.ToArray)
        {
            item.stop();
        }
        _hurtObjs.Clear();
    }
}
