/*
 * Plays the merge animation that produces a compound food. The resulting food is hidden while the
 * eft_ui_408 animation runs. Two pooled copies of the food one id lower ride the animation's food1
 * and food2 bones. When the Spine event "merge" fires, the copies return to mainNode's pool and
 * the skill jumps to Stay. Stay plays the eft_ui_403 effect for the rest of the merge animation's
 * length. Every compound food starts in Prepare, and the final status always unlocks it.
 */
using UnityEngine;
using FairyGUI;
using Spine;
using Spine.Unity;

public class CompoundActivateSkill : ActivateSkill
{
    /// <summary>
    /// Kept from Prepare until Stay; updatePrepare reads its bones each frame.
    /// </summary>
    private SkeletonAnimation _prepareSa;

    private Bone _food1Bone;
    private Bone _food2Bone;
    private EducationUI.FoodNode _food1Node;
    private EducationUI.FoodNode _food2Node;

    public CompoundActivateSkill()
    {        
    }

    public override void startWithUnit(Unit unit)
    {
        base.startWithUnit(unit);

        Food food = (Food)this.unit;
        food.foodStatus = food.foodData.status;
        status = ActivateSkillStatus.Prepare;
    }

    public override void stop()
    {
        base.stop();
    }

    protected override void runPrepareAction()
    {
        base.runPrepareAction();

        Food food = (Food)unit;
        unit.node.alpha = 0;

        _prepareSa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_408");
        unit.node.parent.AddChild(_prepareSa.graph);
        _prepareSa.graph.xy = unit.node.xy;
        // _delay holds the whole merge animation length so runPrepareOverAction can work out how
        // much remains.
        _delay = _prepareSa.setAnimation("ui1", false);
        // The handler compares the event's ToString() with "merge"; that event is what ends
        // Prepare, not a timer.
        _prepareSa.state.Event += (TrackEntry trackEntry, Spine.Event e) => {
            if (e.ToString() == "merge") status = ActivateSkillStatus.PrepareOver;
        };

        // 左侧
        _food1Bone = _prepareSa.getBoneByName("food1");
        // Both ingredient nodes show the food whose id is one below the result.
        _food1Node = mainNode.popFoodNode(mainData.getFoodUIData(food.foodData.id - 1));
        unit.node.parent.AddChild(_food1Node);
        // Converts the bone's world position from the animation graph's space into the parent's
        // space, where the node lives.
        Vector2 p1 = new Vector2(_food1Bone.WorldX, _food1Bone.WorldY);
        _food1Node.xy = _prepareSa.graph.TransformPoint(p1, _food1Node.parent);

        // 右侧
        _food2Bone = _prepareSa.getBoneByName("food2");
        _food2Node = mainNode.popFoodNode(mainData.getFoodUIData(food.foodData.id - 1));
        unit.node.parent.AddChild(_food2Node);
        Vector2 p2 = new Vector2(_food2Bone.WorldX, _food2Bone.WorldY);
        _food2Node.xy = _prepareSa.graph.TransformPoint(p2, _food2Node.parent);

        GameSoundManager.playSFX(CommonDefine.FoodMergeSFX, 1);
    }

    protected override void runPrepareOverAction()
    {
        base.runPrepareOverAction();

        _food1Node.parent.RemoveChild(_food1Node);
        mainNode.pushFoodNode(_food1Node);
        _food1Node = null;

        _food2Node.parent.RemoveChild(_food2Node);
        mainNode.pushFoodNode(_food2Node);
        _food2Node = null;

        _food1Bone = null;
        _food2Bone = null;

        // Stay uses the time left in the merge animation; for example, _delay 2.0 with
        // _currentDelay 1.2 gives a stay of 0.8 seconds.
        _stayDelay = this._delay - this._currentDelay;
        _delay = 0;

        // Setting the status here moves on to Stay within this same action.
        status = ActivateSkillStatus.Stay;
    }

    protected override void runStayAction()
    {
        base.runStayAction();

        if (_prepareSa != null)
        {
            FairyGUIChild.removeFromParent(_prepareSa.graph);
            _prepareSa = null;
        }

        SkeletonAnimation sa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_403");
        unit.node.parent.AddChild(sa.graph);
        sa.graph.xy = unit.node.xy;
        Food food = (Food)unit;
        // The effect's own length is not used; Stay timing comes from _stayDelay.
        if (food.foodData.source == FoodSource.AutoCompound) sa.runRemoveActionByAnimation("ui3");
        else sa.runRemoveActionByAnimation("ui1");

        runEnergyAnimation();
    }

    protected override void updatePrepare(float dt)
    {
        base.updatePrepare(dt);

        // Re-syncs both nodes every frame so they follow the moving bones.
        Vector2 p1 = new Vector2(_food1Bone.WorldX, _food1Bone.WorldY);
        _food1Node.xy = _prepareSa.graph.TransformPoint(p1, _food1Node.parent);

        Vector2 p2 = new Vector2(_food2Bone.WorldX, _food2Bone.WorldY);
        _food2Node.xy = _prepareSa.graph.TransformPoint(p2, _food2Node.parent);
    }

    protected override void updateStay(float dt)
    {
        base.updateStay(dt);

        _currentDelay += dt;
        if (_currentDelay >= _stayDelay) status = ActivateSkillStatus.Over;
    }

    protected override void updateToFinalStatus()
    {
        // Guard so the unlock runs only once.
        if (_isFinalStatus) return;
        _isFinalStatus = true;

        unit.node.alpha = 1f;

        Food food = (Food)unit;
        // The food is unlocked unconditionally, whatever its previous status.
        food.foodData.status = FoodStatus.UNLOCK;
        food.foodStatus = food.foodData.status;

        base.updateToFinalStatus();
    }

    public void runEnergyAnimation()
    {
    }
}
