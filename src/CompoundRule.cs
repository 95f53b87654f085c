/*
 * Lets compound chefs merge foods on a timer. When a chef's delay reaches its configured time, the
 * code searches food ids from 1 up to the current maximum, skipping the id equal to maxId. It
 * merges the first two computer foods that share the lowest such id. The chef effect animation
 * plays whether or not a merge happened. The chef list is fetched in startGame and dropped in
 * stopGame.
 */
using System;
using System.Collections.Generic;

public class CompoundRule : Rule
{
    public CompoundRule(Dictionary<string, object> parameters) : base(parameters)
    {

    }

    private ExtendList<ChefData> _compoundDatas;

    public override void startGame()
    {
        base.startGame();
        _compoundDatas = mainData.chefCompoundDatas;
    }

    public override void progressUpdate(float dt)
    {
        base.progressUpdate(dt);
        compoundUpdate(dt);
    }

    public override void stopGame()
    {
        _compoundDatas = null;
        base.stopGame();
    }

    private void compoundUpdate(float dt)
    {
        foreach (ChefData item in _compoundDatas.ToArray)
        {
            item.currentCompundDelay += dt;

            ChefTimeSkillConfig sc = item.compound;
            if (item.currentCompundDelay < sc.time)
            {
                continue;
            }
            // Resetting to zero drops any time past the threshold, so firings are spaced at least
            // the configured time apart.
            item.currentCompundDelay = 0;

            // Lower ids are tried first, and the break limits each firing to one merge.
            for (int i = 1; i <= mainData.currentMaxId; i++)
            {
                if (i == mainData.maxId)
                {
                    continue;
                }

                List<Unit> tempFoods = unitMgr.foodList.FindAll(x =>
                {
                    Food food = (Food)x;
                    return food.foodData.id == i && food.foodData.status == FoodStatus.ComputerFood; //2=直接放在食物堆上的，目前只有电脑食物
                });

                // With fewer than two matching foods there is no pair at this id, so the search
                // moves on to the next id.
                if (tempFoods.Count < 2)
                {
                    continue;
                }

                // The first two matches in foodList order are the ones merged.
                Food f1 = (Food)tempFoods[0];
                Food f2 = (Food)tempFoods[1];

                f1.compound(f1.plate, f2.plate, (int)FoodPlateId.PlateSnow);

                break;
            }
            unitMgr.mainNode.playChefEffectAni(item.id);
        }
    }
}
