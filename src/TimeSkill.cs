/*
 * Produces a food's periodic output against the boss. While the food is UNLOCK and the guide cure
 * flag is not set, it calls triggerCure on unitMgr.boss with output every _delay divided by
 * multipleOutputTime seconds. Taps add extra, smaller triggerCure calls, capped by a tap count
 * that resets each second. The skill never finishes, because isDone always returns false.
 */
using UnityEngine;

using FairyGUI;

public class TimeSkill : SkillInterval
{
    private float _currentDelay;
    private float _delay;
    private EducationUI.FoodNode _foodNode;
    private Food _food;
    private double _baseOutput;
    private int _currentTapCount;
    private float _currentTapDelay;

	private float _attackDelay = 2f;

    public TimeSkill()
    {
    }

    private double output
    {
        get
        {
            // Scales the base output by the 2-second period and the two multipliers; for example,
            // base 10, multipleGold 2 and chefOutputRate 1 give 40 per period.
            return _baseOutput * _attackDelay * mainData.multipleGold * mainData.chefOutputRate;
        }
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);
        _food = (Food)this.unit;
        _foodNode = (EducationUI.FoodNode)_food.node;
        _baseOutput = mainData.getFoodBaseOutput(_food.foodData);
        _delay = _attackDelay;
        mainNode.updateOutputUI();
    }

    public override void update(float dt)
    {
        base.update(dt);
        updateCure(dt);
        updateTap(dt);
    }

    private void updateCure(float dt)
    {
        if (DataHandler<GuideDataHandler>.Instance.IsGuide1Cure)
        {
            return;
        }


        if (_food.foodStatus != FoodStatus.UNLOCK) return;

		_currentDelay += dt;
        // A larger multipleOutputTime shortens the period: 2 seconds divided by 2 gives 1 second.
        // Time beyond the period is dropped when _currentDelay resets to 0.
        if (_currentDelay - _delay / mainData.multipleOutputTime < 0) return;

        unitMgr.boss.triggerCure(_foodNode, output, true, false, false);

        _currentDelay = 0;
    }

    private void updateTap(float dt)
    {
        _currentTapDelay += dt;
        // The tap count resets once per second of accumulated time; the window is not aligned to
        // the taps themselves.
        if (_currentTapDelay < 1f) return;

        _currentTapDelay = 0f;
        _currentTapCount = 0;
    }

    public override bool isDone()
    {
        return false;
    }

    public override void tapBtnEvent(bool showAni)
    {
        // 每秒最多点击 6 次
        if (_currentTapCount >= EduProduce.TapMaxCount) return;
        // 未解除冰冻状态
        if (_food.foodStatus != FoodStatus.UNLOCK) return;
        // 点击间隔时间为 0.08 秒
        float tapInterval = EduProduce.TapRate;
        // 点击额外增加的额外伤害 
        double tapOutput = output * tapInterval;

        // The last argument is true here and false in updateCure; showAni is passed through from
        // the caller.
        unitMgr.boss.triggerCure(_foodNode, tapOutput, showAni, false, true);
        _currentTapCount++;

        base.tapBtnEvent(showAni);
    }
}
