/*
 * Creates foods while a game runs, using four routines called from progressUpdate. The first
 * retries queued produce requests once per second. The second runs the tap button's auto-produce
 * cycle. The third does a single refill whenever the main data sets its flag. The fourth runs a
 * capped timed production whose batch count is stored in user defaults. The auto cycle makes
 * ordinary foods, and after every ProduceGoldPlateCount of them it makes one reward food found in
 * the gourmet reward configs. Chef unlock and upgrade events re-read the produce interval, and a
 * new maximum food id resets the timed-production count and config. While the first produce guide
 * is active nothing is produced.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ProduceRule : Rule
{
    /// <summary>
    /// The number of normal auto productions before one that yields a reward-food (gold) plate, so
    /// every fifth one does.
    /// </summary>
    private const int ProduceGoldPlateCount = 4;

    public ProduceRule(Dictionary<string, object> parameters) : base(parameters)
    {

    }

    private float _currentDelay; //当前时间
    private float _delay;     //间隔时间
    private int _autoProduceIndex; //产出金色食物的时候使用
    /// <summary>
    /// Counts seconds toward the next retry of queued produce requests in produceUpdate.
    /// </summary>
    private float _currentProduceDelay;

    private List<FoodProduceData> _produceDatas;
    private float _currentTimeProduceDelay;
    /// <summary>
    /// Number of timed-production batches already made for the current config; it is stored under
    /// FoodTimeProduceTotalCount.
    /// </summary>
    private int _currentTimeProduceTotalCount;
    private FoodTimeProduceConfig _timeProduceConfig;

    public override void startGame()
    {
        base.startGame();
        _produceDatas = DataHandler<FoodDataHandler>.Instance.produceDatas;
        _delay = mainData.produceInterval;
        _currentDelay = 0;

        _currentTimeProduceDelay = 0;
        _timeProduceConfig = mainData.currentFoodPropertyConfig.TimeProduce;
        _currentTimeProduceTotalCount = Common.IntegerFromUserDefaults("FoodTimeProduceTotalCount");

        mainData.changeMaxFoodIdEvent += onChangeMaxFoodIdEvent;
        mainData.upgradeChefEvent += onUpgradeChefEvent;
        mainData.unlockChefEvent += onUnlockChefEvent;
    }

    public override void progressUpdate(float dt)
    {
        base.progressUpdate(dt);

        if (DataHandler<GuideDataHandler>.Instance.IsGuide1Produce)
        {
            // Holding the auto timer full means production can happen on the first frame after the
            // guide ends.
            _currentDelay = _delay;
            return;
        }

        produceUpdate(dt);
        autoProduceUpdate(dt);
        fillFoodByOperateUpdate(dt);
        timeProduceUpdate(dt);
    }

    public override void stopGame()
    {
        mainData.changeMaxFoodIdEvent -= onChangeMaxFoodIdEvent;
        _produceDatas = null;

        mainData.upgradeChefEvent -= onUpgradeChefEvent;
        mainData.unlockChefEvent -= onUnlockChefEvent;


        base.stopGame();
    }

    private void autoProduceUpdate(float dt)
    {
        // The view is updated before time is added, so it shows the progress of the previous frame
        // as a percentage and the seconds left.
        mainNode.tableNode.tapBtn.updateView(_currentDelay * 100 / _delay, _delay - _currentDelay);

        // multipleProduce scales the speed: at 2, a 10 s interval fills in 5 s.
        _currentDelay += dt * mainData.multipleProduce;

        if (_currentDelay < _delay)
        {
            return;
        }

        // While the tap button is full, the timer is held at its limit, so production happens on
        // the first frame after the button has room.
        if (mainNode.tableNode.tapBtn.isFull)
        {
            _currentDelay = _delay;
            return;
        }

        _currentDelay = 0;

        // Example with the constant 4: productions one to four make ordinary foods and raise the
        // index to 4, then the fifth makes the reward food and sets the index back to 0.
        if (_autoProduceIndex >= ProduceGoldPlateCount)
        {
            //获取半成品的gold
            List<GourmetConfig> configList = DataHandler<GourmetDataHandler>.Instance.gourmetConfig.list;

            int produceMaterialFid = 0;
            // Every reward-type config is scanned, and the last food object found across all of
            // them is used; if none is a food, no reward food is made but the index is still
            // reset.
            foreach (GourmetConfig config in configList)
            {
                if (config.type != "reward")
                {
                    continue;
                }

                List<ObjectKeyCount> rewards = config.reward.getRewards(true, mainData.currentMaxId, mainData.maxId, false);
                foreach (ObjectKeyCount kc in rewards)
                {
                    ObjectConfig objConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(kc.Key);
                    if (objConfig.Type == "food")
                    {
                        produceMaterialFid = objConfig.Fid;
                    }
                }
            }

            if (produceMaterialFid > 0)
            {
                unitMgr.createFoodByReward(produceMaterialFid, FoodSource.Reward, true);
            }

            _autoProduceIndex = 0;
        }
        else
        {
            // The auto id is capped at currentMaxId.
            int foodId = Mathf.Min(mainNode.mainData.getFoodAutoId(), mainData.currentMaxId);
            unitMgr.createFoodByOperate(foodId, FoodSource.Produce);

            _autoProduceIndex++;
        }

        // Tells the button view whether the next production will be the reward food.
        mainNode.updateTapBtnViewUI(_autoProduceIndex >= ProduceGoldPlateCount);
        mainNode.lateUpdateBuyButtonUI();
    }

    private void produceUpdate(float dt)
    {
        // Queued requests are retried at most once per second, and any time past 1 s is dropped.
        _currentProduceDelay += dt;
        if (_currentProduceDelay < 1)
        {
            return;
        }
        _currentProduceDelay = 0;

        bool hasDone = false;
        foreach (FoodProduceData item in _produceDatas)
        {
			// Failed requests stay queued for the next retry; successful ones are only marked here
			// and removed after the loop, so the list is not changed while it is being iterated.
			bool done = unitMgr.createFoodByOperate(item.id, item.source);
            if (done)
            {
                item.deleteLater = true;
                hasDone = true;
            }
        }

        if (hasDone)
        {
            _produceDatas.RemoveAll((x) => x.deleteLater);
            // Food is saved only when at least one request was fulfilled.
            mainData.saveFood();
        }
    }

    private void fillFoodByOperateUpdate(float dt)
    {
        if (!mainData.needFillFoodByOperate)
        {
            return;
        }
        // The flag is cleared before the refill, so each time it is set it causes exactly one
        // refill.
        mainData.needFillFoodByOperate = false;

        int foodId = mainData.getFirstFoodAutoId();
        unitMgr.fillFoodByOperate(foodId, FoodSource.Produce);
    }

    private void timeProduceUpdate(float dt)
    {
        if (_timeProduceConfig == null)
        {
            return;
        }

        // Once Total batches have been made, timed production stops until onChangeMaxFoodIdEvent
        // resets the count.
        if (_currentTimeProduceTotalCount >= _timeProduceConfig.Total)
        {
            return;
        }

        _currentTimeProduceDelay += dt;
        if (_currentTimeProduceDelay < _timeProduceConfig.Delay)
        {
            return;
        }
        _currentTimeProduceDelay = 0;

        int foodId = Mathf.Min(mainNode.mainData.getFoodAutoId(), mainData.currentMaxId);
        // Each batch makes Count foods of one id; for example, a Count of 3 and a Total of 2 give
        // six foods in all.
        for (int i = 0; i < _timeProduceConfig.Count; i++)
        {
            unitMgr.createFoodByReward(foodId, FoodSource.Produce, true);
        }

        _currentTimeProduceTotalCount++;
        // Saved after each batch, so startGame reads the count back from user defaults.
        Common.SetIntegerToUserDefaults(_currentTimeProduceTotalCount, "FoodTimeProduceTotalCount");
    }

    public override void tapBtnEvent(bool showAni)
    {
        // Taps are passed on to the skills of every food only when canTapProperty is set.
        if (mainData.canTapProperty)
        {
            foreach (Unit item in unitMgr.foods)
            {
                item.skillManager.tapBtnEvent(showAni);
            }
        }

        base.tapBtnEvent(showAni);
    }

    public override void tapSpeedupProduce()
    {
        // Each speed-up tap adds 1.2 s of progress, and this amount is not scaled by
        // multipleProduce.
        _currentDelay += 1.2f;
        base.tapSpeedupProduce();
    }

    private void onChangeMaxFoodIdEvent(int maxFoodId, bool popupWindow)
    {
        // A new maximum food id restarts timed production from zero with the new config and saves
        // the zero count.
        _currentTimeProduceDelay = 0;
        _currentTimeProduceTotalCount = 0;
        _timeProduceConfig = mainData.currentFoodPropertyConfig.TimeProduce;
        Common.SetIntegerToUserDefaults(_currentTimeProduceTotalCount, "FoodTimeProduceTotalCount");
    }

    private void onUnlockChefEvent(ChefData chefData)
    {
        // Only the interval is re-read and the current progress is kept, so a shorter interval can
        // trigger production on the next frame.
        _delay = mainData.produceInterval;
    }

    private void onUpgradeChefEvent(ChefData chefData)
    {
        _delay = mainData.produceInterval;
    }
}
