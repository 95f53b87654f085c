/*
 * Gem shop popup: lists shop products of type "resourceGem", starts a store purchase when a row is
 * tapped, and reacts to purchase notifications. OnInit registers BuyProductResult,
 * PurchaseInitialized and PurchaseFailed handlers, and Dispose removes them. A successful gem
 * purchase adds the gems at once. Through the thank-you alert's callback it then flies ten gem
 * icons from the bought row to the gem counter and refreshes that counter.
 */
using System.Collections.Generic;
using FairyGUI;
using GameLib.NotificationCenter;
using CommonUI;
using SelleNex.Proto;
using Kalagaan.CanvasPaint;
using DG.Tweening;
using ShopProductUI;
using GamePurchasing;
using UnityEngine.Purchasing;
using UnityEngine;

public class ShopProductWindow : PopupWindow<ShopProductMainNode>
{
    private BaseUISource _uiSource;
    
    private List<ShopProductConfig> _list;
    /// <summary>
    /// Resource counter in the window header that shows the total gem count.
    /// </summary>
    private EducationUI.ResourceNode _gemNode;
    
    public ShopProductWindow() : base()
    {
        _uiSource = new BaseUISource(true, "ShopProductUI");
        AddUISource(_uiSource);
        this.PackageName = "ShopProductUI";
        this.ResourceName = "ShopProductMainNode";

        this.windowAniType = WindowAniType.Normal;
    }

    public override void Dispose()
    {
        _uiSource.RemovePackage();
        NotificationCenter.Default.RemoveRegister("BuyProductResult", this);
        NotificationCenter.Default.RemoveRegister("PurchaseInitialized", this);
        NotificationCenter.Default.RemoveRegister("PurchaseFailed", this);
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();

        _list =  DataHandler<ShopDataHandler>.Instance.GetShopProducts("resourceGem");

        mainNode.adapterNode.mainNode.list.itemRenderer = itemRenderer;
        mainNode.adapterNode.mainNode.list.onClickItem.Add(clickItemEvent);
        // numItems is set last so rows render with itemRenderer already assigned.
        mainNode.adapterNode.mainNode.list.numItems = _list.Count;

        _gemNode = mainNode.adapterNode.resourceNode.asCom as EducationUI.ResourceNode;
        reloadGemNode();

        // Handlers are registered with this window as owner; Dispose removes each one by name and
        // owner.
        NotificationCenter.Default.Register("BuyProductResult" , this , BuyProduct );
        NotificationCenter.Default.Register("PurchaseInitialized" , this , PurchaseInitialized );
        NotificationCenter.Default.Register("PurchaseFailed" , this , PurchaseFailed );
    }

    private void onChangeResource(int id)
    {
        if(id == (int)ResourceId.GEM)
        {
            reloadGemNode();
        }
    }

    private void reloadGemNode()
    {
        // Text comes from the main data's total gem count, formatted with toMPString.
        _gemNode.countLabel.text = EducationUI.EducationNode.Instance.mainData.getTotalGem.toMPString();
    }

    public override void CloseBtnEvent()
    {
        base.CloseBtnEvent();
    }

    private void itemRenderer(int index, GObject obj)
    {
        ShopProductCellNode cell = obj as ShopProductCellNode;
        cell.ReloadData(_list[index]);
    }

    /// <summary>
    /// Matches on ProductId among the list's current children and returns null when none matches;
    /// startGemLabelAnimation then draws nothing.
    /// </summary>
    private ShopProductCellNode getItemCellNode(ShopProductConfig productData)
    {
        GObject [] objs = mainNode.adapterNode.mainNode.list.GetChildren();
        foreach(GObject obj in objs)
        {
            ShopProductCellNode cell = obj as ShopProductCellNode;
            if(cell.Config.ProductId == productData.ProductId)
            {
                return cell;
            }
        }
        return null;
    }

    private void clickItemEvent(EventContext context)
    {
        ShopProductCellNode cell = context.data as ShopProductCellNode;
        // Taps on non-cell data, or on products without a store identifier, do nothing.
        if(cell == null || cell.Config.ProductIdentifier.isNull())
        {
            return;
        }
        bool hasPurchase = SingletonData<IAPManager>.Instance.PurchaseProduct(cell.Config.ProductIdentifier);
        
        // A false result means the purchase could not start: the alert asks for a Google Service
        // login when billing is disabled, and otherwise reports a generic failure.
        if(hasPurchase == false)
        {
            string tip = SingletonData<IAPManager>.Instance.billingDisabled ? Common.LocalizedStringForKey("Please login to Google Service to make the purchase") : Common.LocalizedStringForKey("Purchase failed!");
            SimpleAlertWindow alert = new SimpleAlertWindow("", tip);
            SingletonData<PopupManager>.Instance.ShowWindow(alert);
        }
    }

    private void BuyProduct(NotificationMessage msg)
    {
        var product = msg.UserInfo as ShopProductConfig;
        if(product == null)
        {
            Debug.Log("Product Data is Null!!!");
            return;
        }
        // Only gem products are handled; any other product type is ignored.
        if(product.Type == "resourceGem")
        {
            BuyGemResult(product);
        }
        
    }

    private void BuyGemResult(ShopProductConfig productData)
    {
        // The alert's callback runs the fly animation and refreshes the counter. addGem runs right
        // after the alert is shown, so the refreshed counter already includes the purchase.
        SimpleAlertWindow alert = new SimpleAlertWindow(Common.LocalizedStringForKey("THANK YOU"),Common.LocalizedStringForKey("BUY SUCCESS! YOU ARE THE REAL TYCOON!"), () =>
        {
            startGemLabelAnimation(productData);
            reloadGemNode();
        });
        SingletonData<PopupManager>.Instance.ShowWindow(alert);

        EducationUI.EducationNode.Instance.mainData.addGem(productData.RewardKeyCount.Count);
    }

    private void PurchaseInitialized(NotificationMessage msg)
    {
        // Store initialization can change the product list, so it is fetched again and numItems is
        // reset to redraw the rows.
        _list = DataHandler<ShopDataHandler>.Instance.GetShopProducts("resourceGem");

        mainNode.adapterNode.mainNode.list.numItems = _list.Count;
    }

    private void PurchaseFailed(NotificationMessage msg)
    {
        var product = msg.Source as Product;
        if (product == null) {
            Debug.Log("Product is Null!!!");
            return;
        }
        
        // UserInfo is cast directly to PurchaseFailureReason. An unavailable store or a user
        // cancel shows no alert; any other reason shows a connection alert.
        var failureReason = (UnityEngine.Purchasing.PurchaseFailureReason)msg.UserInfo;
        if(failureReason != PurchaseFailureReason.PurchasingUnavailable && failureReason != PurchaseFailureReason.UserCancelled)
        {
            SimpleAlertWindow alert = new SimpleAlertWindow("", Common.LocalizedStringForKey("Cannot connect to iTunes Store, please try it later."));
            SingletonData<PopupManager>.Instance.ShowWindow(alert);
        }
    }

    private void startGemLabelAnimation(ShopProductConfig productData)
    {
        //从具体的productView移动宝石至树宝石栏位置
        ShopProductCellNode cell = getItemCellNode(productData);
        if(cell == null)
        {
            return;
        }

        // Number of gem icons flown per purchase.
        int locusNum = 10;
        
        ObjectConfig config = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("resourceGem");
        
        GLabel targetNode = mainNode.adapterNode.resourceNode;
        // The end point is the resource node's centre (position plus half its size) converted into
        // mainNode's space, so start and end share one coordinate system.
        Vector2 endPosition = targetNode.parent.TransformPoint(targetNode.xy + targetNode.size * 0.5f, mainNode);

        Vector2 targetPosition = cell.gemNode.iconNode.parent.TransformPoint(cell.gemNode.iconNode.xy, mainNode);

        float maxX = targetPosition.x;
        float minX = targetPosition.x;
        float maxY = targetPosition.y;
        float minY = targetPosition.y;
        for (int i = 0; i < locusNum; i++)
        {
            // Each start point is drawn at random within the min/max box around the icon position.
            Vector2 tmpPosition = new Vector2((maxX - minX).toCCRandom01() + minX, (maxY - minY).toCCRandom01() + minY);
            CommonUI.ObjectLocusNode aniNode = Global.Instance.SetLocusAnimation(tmpPosition, endPosition, config, true, false, 1f, "locus2");
            // Every gem that lands triggers a haptic pulse, so ten pulses per purchase.
            aniNode.setChangeObjectLocusAniEndEvent(() => 
            {
                TapticEngine.TriggerError();
            });
        }
    }
}
