/*
 * Finds the shop entry whose foodId matches the static targetFoodId and points the gesture at that
 * entry's buy button. StepProcess walks from the popup window to the shop main node and then the
 * shop node, and ends the step if any of them is missing.
 */
using ConfigDB;
using EducationUI;
using FairyGUI;
using GameSDK;
using ShopUI;

public class Guide2GuideStep2 : NPCGuideStep
{
    #region mono

    public Guide2GuideStep2()
    {
    }

    #endregion

    public override void StepProcess()
    {
        base.StepProcess();

        IPopupWindow window = SingletonData<PopupManager>.Instance.GetWindow("ShopMainNode");
        if (window == null)
        {
            StepEnd();
            return;
        }

        ShopMainNode shopMainNode = (ShopMainNode) window.MainNode;

        if (shopMainNode == null)
        {
            StepEnd();
            return;
        }

        ShopNode shopNode = shopMainNode.adapterNode.mainNode;

        if (shopNode == null)
        {
            StepEnd();
            return;
        }

        GList list = shopNode.list;
        // Stored in the base member _mainList before touch effects on the list are forbidden.
        _mainList = list;

        ForbiddenTouchEffect(list);

        FoodCellNode foodCellNode = null;

        // Stops at the first cell whose foodId matches; later cells with the same id are ignored.
        foreach (GObject obj in list.GetChildren())
        {
            FoodCellNode foodNode = (FoodCellNode) obj;
            if (foodNode == null) continue;

            if (foodNode.foodId == targetFoodId)
            {
                foodCellNode = foodNode;
                break;
            }
        }

        // No match, or a matching cell whose buy button is disabled, ends the step instead of
        // guiding.
        if (foodCellNode == null || !foodCellNode.buyBtn.enabled)
        {
            StepEnd();
            return;
        }

        SetGestures(foodCellNode.buyBtn, foodCellNode.buyBtn, foodCellNode.buyGuideNode);
    }

    /// <summary>
    /// Shared by all instances and 0 until something assigns it; it must be set before StepProcess
    /// runs for the intended cell to be found.
    /// </summary>
    public static int targetFoodId = 0;
}
