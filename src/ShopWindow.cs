/*
 * Shop popup with a virtual food list whose rows show food ids 1 to educationData.maxId. The
 * scroll position is saved under the current event key on each scroll and restored when the list
 * reloads. During guide 2 the list scrolls to the cheapest food, records it for the guide step,
 * marks food upgrades off and refuses to close. A ShowWindowReloadNotification reloads the food
 * list.
 */
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;
using GameLib.NotificationCenter;
using ShopUI;
using SelleNex.Proto;
using CommonUI;

public class ShopWindow : PopupWindow<ShopMainNode>
{
    public const string ShowWindowReloadNotification = "ShowWindowReloadNotification";

    private const string FoodTabName = "food";

    private BaseUISource _uiSource;
    private GList _foodListNode;
    private ShopMenuType _type;

    private float _foodPosy;

    public int PlayAdFoodId = 0;

    public bool canUpgradeFood = false;

    public ShopWindow(ShopMenuType type = ShopMenuType.Food) : base()
    {
        _uiSource = new BaseUISource(true, "ShopUI");
        AddUISource(_uiSource);
        this.PackageName = "ShopUI";
        this.ResourceName = "ShopMainNode";

        this.windowAniType = WindowAniType.Normal;

        _type = type;
    }

    /// <summary>
    /// The setter reloads the list only when the value actually changes.
    /// </summary>
    private ShopMenuType ShopType
    {
        get
        {
            return _type;
        }
        set
        {
            if (_type == value) return;
            _type = value;
            reloadList();
        }
    }

    public override void Dispose()
    {
        NotificationCenter.Default.RemoveRegister(ShowWindowReloadNotification, this);
        _foodListNode.scrollPane.onScroll.Remove(onScrollEvent);
        _uiSource.RemovePackage();
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();

        PlayAdFoodId = 0;
        canUpgradeFood = !DataHandler<GuideDataHandler>.Instance.IsGuide2;

        _foodListNode = mainNode.adapterNode.mainNode.list;
        _foodListNode.itemRenderer = itemListRenderer;
        _foodListNode.itemProvider = itemProvider;
        _foodListNode.scrollItemToViewOnClick = false;
        _foodListNode.scrollPane.onScroll.Add(onScrollEvent);
        // With a virtual list, rows are created through itemProvider and recycled, so itemProvider
        // and itemRenderer are set first.
        _foodListNode.SetVirtual();

        // _type already holds this value, so the setter does not reload here; the reloadList call
        // below does.
        ShopType = _type;

        reloadList();

        NotificationCenter.Default.Register(ShowWindowReloadNotification, this, skillReload);
    }

    private void skillReload(NotificationMessage msg)
    {
        if(_type == ShopMenuType.Food)
        {
            reloadList();
        }
    }

    private void onScrollEvent()
    {
        if(this._type == ShopMenuType.Food)
        {
            // Stored under the current event's config key so each event keeps its own scroll
            // offset.
            Global.Instance.UpdateShopPosY(this.educationData.currentEventData.config.Key, _foodListNode.scrollPane.posY);
        } 
    }

    private void reloadList()
    {
        if(_type == ShopMenuType.Food)
        {
            reloadFoodList();
        }
    }

    private void reloadFoodList()
    {
        // The row count equals maxId, and row index i renders food id i+1.
        this._foodListNode.numItems = this.educationData.maxId;
        _foodPosy = Global.Instance.ShopWindowFoodPosYDic.floatValue<string, float>(educationData.currentEventData.config.Key, 0);
        _foodListNode.scrollPane.SetPosY(_foodPosy, false);

        if(DataHandler<GuideDataHandler>.Instance.IsGuide2)
        {
            int foodId = educationData.getCheapestFood();
            // Food ids are one-based and list rows zero-based: cheapest food id 5 scrolls row 4
            // into view.
            _foodListNode.ScrollToView(foodId - 1);
            Guide2GuideStep2.targetFoodId = foodId;
        }
    }

    private string itemProvider(int index)
    {
        if(_type == ShopMenuType.Food)
        {
            // Every food row uses the same fixed package item resource.
            return  "ui://5l51tv0dl6xw6";
        }
        return null;
    }

    private void itemListRenderer(int index, GObject obj)
    {
        if(_type == ShopMenuType.Food)
        {
            FoodCellNode cell = (FoodCellNode)obj;
            cell.reload(index + 1, this.educationData);
            cell.Window = this;
        }
    }

    public override void CloseBtnEvent()
    {
        // If either close button has been made untouchable, closing is refused.
        if (!mainNode.adapterNode.closeButton.touchable || !mainNode.adapterNode.fullScreenCloseButton.touchable)
        {
            return;
        }
        //引导2中不能关闭窗口
        if(DataHandler<GuideDataHandler>.Instance.IsGuide2)
        {
            return;
        }
        base.CloseBtnEvent();
    }
}
