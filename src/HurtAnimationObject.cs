/*
 * Drives one animation on one track of a Spine skeleton through three states: Stay, Mix and
 * MixOver. Entering Mix clears the track and starts the animation. After 80% of the animation's
 * duration, update switches to MixOver. MixOver fades the track's alpha to zero over the remaining
 * 20%, then either starts Mix again when mixLoop is set or clears the track in Stay. The owner
 * calls startWithSa first, then checkStatus before resetWithAnimationName, and stop when it is
 * finished.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

internal class HurtAnimationObject
{
    public SkeletonAnimation sa;
    public string blockName;
    public bool mixLoop;

    private float _currentMixDelay;
    private float _currentDelay;
    private float _mixDelay;
    private float _mixOverDelay;
    private string _animationName;
    private int _currentHurtCount;
    private int _hurtCount;
    private HurtAnimationDisplayStatus _status;

    internal int trackIndex = 1;

    public HurtAnimationObject()
    {
        _currentHurtCount = 0;
        // By default, 6 hits during a running mix make checkStatus's count condition true.
        _hurtCount = 6;
        blockName = HurtAnimationDisplay.HurtAnimationBlockName;
        mixLoop = false;
    }

    internal int hurtCount
    {
        get
        {
            return _hurtCount;
        }
        set
        {
            _hurtCount = value;
            // Zero is treated as unset and replaced by 6, so a stored count is never 0.
            if (_hurtCount == 0)
            {
                _hurtCount = 6;
            }
        }
    }

    private HurtAnimationDisplayStatus status
    {
        get
        {
            return _status;
        }
        set
        {
            _status = value;
            // Every status change restarts the stage timer, including the nested change below.
            _currentDelay = 0;
            if (_status == HurtAnimationDisplayStatus.Mix)
            {
                sa.clearTrack(trackIndex);
                TrackEntry te = sa.setAnimationForTrack(trackIndex, _animationName, mixLoop, 0f);
                if (te == null)
                {
                    // If the animation could not be started, the object drops to Stay at once,
                    // which clears the track and makes it report done.
                    status = HurtAnimationDisplayStatus.Stay;
                }
                else
                {
                    // Example: a 1.5 s animation gives 1.2 s of Mix and 0.3 s of fading.
                    _mixDelay = te.Animation.Duration * 0.8f;
                    _mixOverDelay = te.Animation.Duration * 0.2f;
                }

                _currentMixDelay = 0;
                _currentHurtCount = 0;
            }
            else if (_status == HurtAnimationDisplayStatus.Stay)
            {
                sa.clearTrack(trackIndex);
            }
        }
    }

    public void startWithSa(SkeletonAnimation sa)
    {
        this.sa = sa;
        status = HurtAnimationDisplayStatus.Stay;
    }

    public void update(float dt)
    {
        if (_status == HurtAnimationDisplayStatus.Mix)
        {
            _currentDelay += dt;
            _currentMixDelay += dt;

            if (_currentDelay >= _mixDelay)
            {
                status = HurtAnimationDisplayStatus.MixOver;
            }
        }
        else if (_status == HurtAnimationDisplayStatus.MixOver)
        {
            // Alpha falls linearly from 1 to 0; with a 0.3 s fade it is 0.5 at 0.15 s. The alpha
            // is computed before dt is added, so the first fading frame is drawn at full alpha.
            float alpha = Mathf.Max(1f - _currentDelay / _mixOverDelay, 0f);
            TrackEntry te = sa.state.GetCurrent(trackIndex);
            if (te != null)
            {
                te.Alpha = alpha;
            }
            _currentDelay += dt;
            _currentMixDelay += dt;

            if (_currentDelay >= _mixOverDelay)
            {
                if (mixLoop)
                {
                    status = HurtAnimationDisplayStatus.Mix;
                }
                else
                {
                    status = HurtAnimationDisplayStatus.Stay;
                }
            }
        }
    }

    public void stop()
    {
        sa.clearTrack(trackIndex);
        // sa is null after this, so a second call to stop throws.
        sa = null;
    }

    public bool checkStatus()
    {
        // For the default block, a hit outside Stay adds to the counter, which entering Mix resets
        // to zero; for every block the result is still true only in Stay.
        if (blockName == HurtAnimationDisplay.HurtAnimationBlockName)
        {
            bool condition = false;
            if (_status == HurtAnimationDisplayStatus.Stay)
            {
                condition = true;
            }
            else
            {
                _currentHurtCount++;
                if (_currentHurtCount >= _hurtCount)
                {
                    condition = true;
                }
            }

            if (!condition)
            {
                return false;
            }
        }

        return _status == HurtAnimationDisplayStatus.Stay;
    }

    public void resetWithAnimationName(string animationName)
    {
        _animationName = animationName;
        status = HurtAnimationDisplayStatus.Mix;
    }

    /// <summary>
    /// Done means idle in Stay, which is also the state each new object starts in.
    /// </summary>
    public bool isDone()
    {
        return _status == HurtAnimationDisplayStatus.Stay;
    }
}
