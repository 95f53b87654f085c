/*
 * Reuses the AdUpgradeFood layout as a read-only view of a single food. OnInit jumps straight to
 * status page 1, writes the food's icon, name, level and output into the upgrade-side fields, and
 * loops the effect animation. No buttons or notifications are wired, and Dispose only removes the
 * package.
 */
using FairyGUI;
using GameLib.NotificationCenter;
using Spine.Unity;
using UnityEngine;

public class FoodInfoWindow : PopupWindow<AdUpgradeFoodUI.AdUpgradeFoodMainNode>
{
    private BaseUISource _uiSource;
    //原始食物ID
    private int _buyFoodId;

    public FoodInfoWindow(int foodId)
    {
        this._uiSource = new BaseUISource(true, new string[]
        {
            "AdUpgradeFoodUI"
        }, null);
        AddUISource(this._uiSource);
        PackageName = "AdUpgradeFoodUI";
        ResourceName = "AdUpgradeFoodMainNode";
        BackgroundAlpha = 0;
        _buyFoodId = foodId;
        CanShowTopResource = true;
    }

    public override void Dispose()
    {
        this._uiSource.RemovePackage();
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();

        //直接使用第二个状态不解锁界面
        mainNode.adapterNode.status.selectedIndex = 1;
        //点击商品后弹出的界面
        //原始食物
        FoodUIData buyFoodUIData = EducationUI.EducationNode.Instance.mainData.getFoodUIData(_buyFoodId);
        // The food's data goes into the upgrade* fields, not into foodIcon or foodNameLabel.
        mainNode.adapterNode.upgradeFoodIcon.url = buyFoodUIData.objectConfig.FullUrl;
        mainNode.adapterNode.upgradeFoodNameLabel.text = buyFoodUIData.name;
        mainNode.adapterNode.upgradeLevelLabel.text = string.Format(Common.LocalizedStringForKey("Lv.{0}"), buyFoodUIData.idString);
        //赋值属性并赋值
        mainNode.adapterNode.attributeNode.coutLabel.text = ObjectConvert.toMPString(buyFoodUIData.output) + "/" + ConfigHandler<LocalizableDataHandler>.Instance.TimeUnitS;
        SkeletonAnimation foodEffect =
            SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_411", 2f, mainNode.adapterNode.foodEffectGraph);
        // The "ui2" animation loops from the start for as long as the window is shown.
        foodEffect.setAnimation("ui2", true, 0, 0f);
    }
}
