/*
 * Shows a popup listing reward items with icon, localized name and "+count", then on closing plays
 * resource fly animations for gem and other resource rewards. The constructor pauses the gem and
 * gold bar reloads on educationNode and blocks app quit. CloseBtnEvent resumes those reloads
 * before closing, so the two must stay paired. OnInit fills the list by setting itemRenderer
 * before numItems, which triggers rendering.
 */
using System.Collections.Generic;
using GameLib.NotificationCenter;
using UnityEngine;
using FairyGUI;
using RewardGetUI;
using CommonUI;

public class RewardGetWindow : PopupWindow<RewardGetMainNode>
{
    private BaseUISource _uiSource;
    public const string WindowResourceName = "RewardGetMainNode";

    private List<ObjectKeyCount> _objectKeyCounts;
    private bool _isExtra = false;

    public RewardGetWindow(List<ObjectKeyCount> objectKeyCounts, bool isExtra = false)
    {
        _uiSource = new BaseUISource(true, "RewardGetUI");
        AddUISource(_uiSource);
        this.PackageName = "RewardGetUI";
        this.ResourceName = WindowResourceName;

        _objectKeyCounts = objectKeyCounts;
        // Resource bars stop refreshing while the popup is open, so the animated gain in
        // CloseBtnEvent is what updates them; both flags are cleared again in CloseBtnEvent.
        educationNode.StopReloadResourceGemUI = true;
        educationNode.StopReloadResourceGoldUI = true;
        CanAppQuit = false;
        _isExtra = isExtra;
    }

    public override void Dispose()
    {
        _uiSource.RemovePackage();
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();

        if (_isExtra)
        {
            mainNode.adapterNode.mainNode.titleLabel.text = Common.LocalizedStringForKey("EXTRA REWARDS!");
        }
        else
        {
            mainNode.adapterNode.mainNode.titleLabel.text = Common.LocalizedStringForKey("CONGRATULATIONS!");
        }
        
        mainNode.adapterNode.mainNode.getBtn.onClick.Add(getBtnEvent);

        mainNode.adapterNode.mainNode.list.itemRenderer = itemRenderer;
        // Assigned after itemRenderer so each row renders with the callback already set.
        mainNode.adapterNode.mainNode.list.numItems = _objectKeyCounts.Count;

    } 

    private void getBtnEvent()
    {
        CloseBtnEvent();
    }

    public override void CloseBtnEvent()
    {
        bool effected = false;
        List<ObjectKeyCount> effectedList = new List<ObjectKeyCount>();
        // Only rewards whose object config Type is "resource" animate: key "resourceGem" runs the
        // gem animation and any other resource key runs the gold animation. For rewards gem, gold
        // and a non-resource item, two animations run and one haptic follows.
        foreach (ObjectKeyCount config in _objectKeyCounts)
        {
            ObjectConfig _config = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(config.Key);
            if (_config.Type == "resource")
            {
                if (config.Key == "resourceGem")
                {
                    educationNode.runGemAnimation();
                    effected = true;
                }
                else
                {
                    educationNode.runGoldAnimation();
                    effected = true;
                }
                effectedList.Add(config);
            }
        }

        if (effected)
        {
            TapticEngine.TriggerError();
        }

        // Cleared before closing so the resource bars refresh again once the popup is gone.
        educationNode.StopReloadResourceGemUI = false;
        educationNode.StopReloadResourceGoldUI = false;

        base.CloseBtnEvent();
    }

    private void itemRenderer(int index, GObject obj)
    {
        ObjectKeyCount item = _objectKeyCounts[index];
        ObjectConfig itemConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(item.Key);
        RewardIconNode cell = obj as RewardIconNode;
        cell.iconNode.url = itemConfig.FullUrl;
        
        cell.nameLabel.text = Common.LocalizedStringForKey(itemConfig.Title);
        // A count of 50 shows as "+50".
        cell.countLabel.text = "+" + item.Count;
    }
}
