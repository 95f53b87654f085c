/*
 * Pays out chef attacks as gold amounts during a game. Chefs in the time-attack list fire when
 * their own timer reaches the configured time, and chefs in the tap-attack list fire once per
 * configured number of taps. Each firing takes the current food output times the skill's rate and
 * hands that amount to the main node's chef attack animation. Both chef lists are fetched in
 * startGame and cleared in stopGame, so the updates may run only between those calls. The same
 * pair of calls also subscribes to and unsubscribes from the chef upgrade and unlock events.
 */
using System.Collections.Generic;
using UnityEngine;
using GameLib.NotificationCenter;

public class AttackRule : Rule
{
    public AttackRule(Dictionary<string, object> parameters) : base(parameters)
    {

    }

    private ExtendList<ChefData> _timeAttackDatas;
    private ExtendList<ChefData> _tapAttackDatas;

    public override void startGame()
    {
        base.startGame();
        _timeAttackDatas = mainData.chefTimeAttackDatas;
        _tapAttackDatas = mainData.chefTapAttackDatas;

        mainData.upgradeChefEvent += onUpgradeChefEvent;
        mainData.unlockChefEvent += onUnlockChefEvent;
    }

    public override void progressUpdate(float dt)
    {
        base.progressUpdate(dt);
        timeAttackUpdate(dt);
    }

    public override void stopGame()
    {
        _timeAttackDatas = null;
        _tapAttackDatas = null;

        mainData.upgradeChefEvent -= onUpgradeChefEvent;
        mainData.unlockChefEvent -= onUnlockChefEvent;
        base.stopGame();
    }

    private void timeAttackUpdate(float dt)
    {
        foreach (ChefData item in _timeAttackDatas.ToArray)
        {
            // The timer is kept on each ChefData, so every chef counts toward its own time
            // independently.
            item.currentTimeAttackDelay += dt;

            ChefTimeAttackSkillConfig sc = item.timeAttack;
            if (item.currentTimeAttackDelay < sc.time)
            {
                continue;
            }
            // Resetting to zero instead of subtracting drops any overshoot: with a time of 5 and
            // 0.4 s frames, the chef fires at 5.2 s and the next count starts again from zero.
            item.currentTimeAttackDelay = 0;

            float rate = sc.rate;
            // Example: an output of 1000 with a rate of 0.5 gives a gold amount of 500.
            double goldDelta = mainData.getAllFoodOutputByLogic(true, false) * rate;

            unitMgr.mainNode.playChefAttackAni(item.id, goldDelta);
        }
    }

    public override void tapBtnEvent(bool showAni)
    {
        foreach (ChefData item in _tapAttackDatas.ToArray)
        {
            item.currentTapAttackCount++;

            ChefTapAttackSkillConfig sc = item.tapAttack;
            // With a count of 3, the third tap reaches 3 and fires, and the counter then starts
            // again from zero.
            if (item.currentTapAttackCount < item.tapAttack.count)
            {
                continue;
            }
            item.currentTapAttackCount = 0;

            float rate = sc.rate;
            double goldDelta = mainData.getAllFoodOutputByTime(false) * rate;

            unitMgr.mainNode.playChefAttackAni(item.id, goldDelta);
        }

        base.tapBtnEvent(showAni);
    }

    private void onUnlockChefEvent(ChefData chefData)
    {
    }

    private void onUpgradeChefEvent(ChefData chefData)
    {
    }
}
