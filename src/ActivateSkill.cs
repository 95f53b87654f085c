/*
 * Runs a skill on a food unit as a four-stage state machine: Prepare, PrepareOver, Stay and Over.
 * Assigning the status property runs that stage's one-time entry action and resets the stage
 * timer. Each call to update passes the frame time to the current stage's per-frame hook.
 * Subclasses drive the moves between stages by overriding these hooks. By default, entering Stay
 * saves the food data and entering Over marks the skill done, and stop then saves once more.
 */
using UnityEngine;

public class ActivateSkill : SkillInterval
{
    public ActivateSkill()
    {

    }

    protected bool _normalOver;
    protected float _delay;
    protected float _currentDelay;
    protected float _stayDelay;
    protected bool _isFinalStatus;
    protected ActivateSkillStatus _status;

    protected ActivateSkillStatus status
    {
        get
        {
            return _status;
        }
        set
        {
            // Assigning the current stage again is ignored, so the entry action and the timer
            // reset run only on a real change.
            if (_status == value)
            {
                return;
            }

            _status = value;
            if (_status == ActivateSkillStatus.Prepare)
            {
                runPrepareAction();
            }
            else if (_status == ActivateSkillStatus.PrepareOver)
            {
                runPrepareOverAction();
            }
            else if (_status == ActivateSkillStatus.Stay)
            {
                runStayAction();
            }
            else if (_status == ActivateSkillStatus.Over)
            {
                runOverAction();
            }

            // The timer is reset after the entry action runs, so any value an entry action writes
            // to _currentDelay is overwritten with zero.
            _currentDelay = 0;
        }
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);
        _normalOver = false;
        _isFinalStatus = false;
        // The cast throws if the skill is attached to a unit that is not a Food.
        Food food = (Food)this.unit;
        food.updatePosition();
    }

    public override void update(float dt)
    {
        base.update(dt);
        if (_status == ActivateSkillStatus.Prepare)
        {
            updatePrepare(dt);
        }
        else if (_status == ActivateSkillStatus.PrepareOver)
        {
            updatePrepareOver(dt);
        }
        else if (_status == ActivateSkillStatus.Stay)
        {
            updateStay(dt);
        }
        else if (_status == ActivateSkillStatus.Over)
        {
            updateOver(dt);
        }
    }

    public override void stop()
    {
        // Only a skill that has reached Over saves here; a skill stopped earlier skips this save.
        if (_normalOver)
        {
            updateToFinalStatus();
        }

        base.stop();
    }

    /// <summary>
    /// Reports done only after the Over entry action has set the flag, so a skill that never
    /// reaches Over never finishes by itself.
    /// </summary>
    public override bool isDone()
    {
        return _normalOver;
    }

    protected virtual void runPrepareAction()
    {

    }

    protected virtual void runPrepareOverAction()
    {

    }

    protected virtual void runStayAction()
    {
        updateToFinalStatus();
    }

    protected virtual void runOverAction()
    {
        _normalOver = true;
    }

    protected virtual void updatePrepare(float dt)
    {

    }

    protected virtual void updatePrepareOver(float dt)
    {

    }

    protected virtual void updateStay(float dt)
    {

    }

    protected virtual void updateOver(float dt)
    {

    }

    protected virtual void updateToFinalStatus()
    {
        mainData.saveFood();
    }

}
