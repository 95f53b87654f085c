/*
 * Runs the unlock sequence for a locked food. The food is hidden under a lid, the lid's open
 * animations play, a burst effect follows, and the food is then marked unlocked. startWithUnit
 * enters Prepare only for a locked food whose source is not QuickBuy; every other food goes
 * straight to Over. Prepare waits _delay, or is skipped when byData is true. PrepareOver starts
 * the second lid animation once the first has run its length, then moves to Stay after a timeout
 * or on a touch or click. Stay swaps the lid for the effect and waits for that effect's length.
 */
using UnityEngine;
using FairyGUI;
using Spine;
using Spine.Unity;

public class CommonActivateSkill : ActivateSkill
{
    /// <summary>
    /// Created in runPrepareAction and removed in runStayAction; updatePosition keeps it on top of
    /// the food in between.
    /// </summary>
    private EducationUI.FoodLidNode _lidNode;
    /// <summary>
    /// Length of the first lid animation, as returned by setAnimation; updatePrepareOver compares
    /// elapsed time against it.
    /// </summary>
    private float _prepareAniDelay;
    private float _curPrepareAniDelay;
    public CommonActivateSkill()
    {
    }
    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);

        // The cast requires the unit to be a Food.
        Food food = (Food)this.unit;
        if (food.foodData.status == FoodStatus.LOCK)
        {
            food.foodStatus = food.foodData.status;
            if (food.foodData.source != FoodSource.QuickBuy) status = ActivateSkillStatus.Prepare;
            else status = ActivateSkillStatus.Over;
        }
        else status = ActivateSkillStatus.Over;
    }

    protected override void runPrepareAction()
    {
        base.runPrepareAction();

        Food food = (Food)unit;
        // The food stays invisible under the lid until updateToFinalStatus sets alpha back to 1.
        unit.node.alpha = 0;

        _lidNode = EducationUI.FoodLidNode.CreateInstance();
        _lidNode.reloadView();

        unit.node.parent.AddChild(_lidNode);
        _lidNode.xy = unit.node.xy;

        // With byData set, _prepareAniDelay is not assigned here (0 on a fresh instance), so the
        // first PrepareOver tick starts the closing lid animation at once.
        if (food.byData == true) status = ActivateSkillStatus.PrepareOver;
        else
        {
            // The plate type comes from the food's source, defaulting to silver; gold plates use
            // ui3 then ui4, all others ui1 then ui2.
            int type = DictionaryConvert.objectValue(FoodSource.PlateTypes, food.foodData.source, FoodSource.PlateTypeSilver);
            _prepareAniDelay = _lidNode.sa.setAnimation(type == FoodSource.PlateTypeGold ? "ui3" : "ui1", false);
            _delay = 0.2f;
        }
    }

    protected override void runPrepareOverAction()
    {
        base.runPrepareOverAction();
        Food food = (Food)unit;
        // PrepareOver times out after 30 seconds for Guide foods and 8 seconds otherwise, unless a
        // touch or click ends it sooner.
        _delay = food.foodData.source == FoodSource.Guide ? 30 : 8;

        GuideDataHandler.PostNotification("FoodActivatePrepareOverNotification", null, null);
    }

    protected override void runStayAction()
    {
        base.runStayAction();

        if (_lidNode != null)
        {
            FairyGUIChild.removeFromParent(_lidNode);
            _lidNode = null;
        }

        SkeletonAnimation sa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_402");
        unit.node.parent.AddChild(sa.graph);
        sa.graph.xy = unit.node.xy;

        // Stay lasts exactly the effect animation's length returned here.
        _stayDelay = sa.runRemoveActionByAnimation("ui1");

        GuideDataHandler.PostNotification("FoodActivateStayNotification", null, null);
    }

    protected override void runOverAction()
    {
        base.runOverAction();
    }

    protected override void updatePrepare(float dt)
    {
        base.updatePrepare(dt);

        _currentDelay += dt;
        if (_currentDelay >= _delay) status = ActivateSkillStatus.PrepareOver;
    }

    protected override void updatePrepareOver(float dt)
    {
        base.updatePrepareOver(dt);

        _curPrepareAniDelay += dt;
        if (_curPrepareAniDelay >= _prepareAniDelay)
        {
            // The huge value makes this branch fire only once, so the closing animation is not
            // restarted every frame.
            _prepareAniDelay = 100000000f;
            Food food = (Food)unit;
            int type = DictionaryConvert.objectValue(FoodSource.PlateTypes, food.foodData.source, FoodSource.PlateTypeSilver);
            _lidNode.sa.setAnimation(type == FoodSource.PlateTypeGold ? "ui4" : "ui2", false);
        }

        _currentDelay += dt;
        if (_currentDelay >= _delay) status = ActivateSkillStatus.Stay;
    }

    protected override void updateStay(float dt)
    {
        base.updateStay(dt);

        _currentDelay += dt;
        if (_currentDelay >= _stayDelay) status = ActivateSkillStatus.Over;
    }

    public override void onTouchBegin()
    {
        // A touch while waiting in PrepareOver skips the rest of the timeout.
        if (_status == ActivateSkillStatus.PrepareOver) status = ActivateSkillStatus.Stay;
        base.onTouchBegin();
    }

    public override void onClick()
    {
        if (_status == ActivateSkillStatus.PrepareOver) status = ActivateSkillStatus.Stay;
        base.onClick();
    }

    protected override void updateToFinalStatus()
    {
        // Guard so the alpha reset and status change run only once.
        if (_isFinalStatus) return;
        _isFinalStatus = true;

        unit.node.alpha = 1f;

        Food food = (Food)unit;
        // Only a food still marked LOCK becomes UNLOCK; foodStatus is then copied from foodData in
        // either case.
        if (food.foodStatus == FoodStatus.LOCK) food.foodData.status = FoodStatus.UNLOCK;
        food.foodStatus = food.foodData.status;

        base.updateToFinalStatus();
    }

    public override void updatePosition()
    {
        base.updatePosition();

        // Re-lays out the lid and moves it with the food while it exists.
        if (_lidNode != null)
        {
            _lidNode.reloadView();
            _lidNode.xy = unit.node.xy;
        }
    }
}
