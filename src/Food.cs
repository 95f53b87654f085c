/*
 * Represents a draggable food item placed on a plate, with its node and a drag copy taken from
 * mainNode's pool. On creation the food attaches to a plate, either by matching a saved instance
 * id or from a plate passed in its config. Its status switches between Circle and Stay, which
 * toggles dragging, alpha and the skill circle. Dropping a drag resolves to one of five outcomes:
 * trash, move to an empty plate, merge with an equal food into the next id, swap with another
 * food, or roll back. After each drop the food state is saved.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;

using EducationUI;

public class Food : PlateFillUnit
{
    /// <summary>
    /// A translucent copy left at the starting spot during a drag, taken from and returned to the
    /// pool through popFoodNode and pushFoodNode.
    /// </summary>
    FoodNode _dragNode;
    bool _showTips;
    int _foodStatus;
    public static bool IgnoreCircleCheck = false;

    public Food(){
    }

    public override PlateFillType fillType{ get { return PlateFillType.Food; } }
    public FoodData foodData { get; private set; }
    /// <summary>
    /// Shows the merge hint on this food; the node is touched only when the value changes.
    /// </summary>
    public bool showTips{ set {
        if(_showTips == value){ return; }
        _showTips = value;
            FoodNode fNode = (FoodNode)this.node;
            fNode.tipsGraph.visible = this._showTips;
        }
    }

    public bool byData { get; private set; }

    protected override void prepareCreate(){
        base.prepareCreate();
        foodData = (FoodData)this._config["data"];
        // byData marks a food restored from saved data rather than placed by a caller. It decides
        // how the plate is found and which activate skill runs.
        byData = DictionaryConvert.boolValue(this._config, "byData", false);
    }

    protected override void createNode(){
        base.createNode();
        Table table = (Table)this.unitMgr.table;
        this.node = mainNode.popFoodNode(mainData.getFoodUIData(foodData.id));
        table.boardNode.AddChild(this.node);
        this.node.alpha = 1f;
        // A restored food goes to the first unlocked, empty plate whose saved foodInstanceId
        // equals this instance; if none matches, the food stays unattached.
        if(this.byData)
        {
            foreach(Plate plate in this.unitMgr.plates)
            {
                if(plate.plateStatus != PlateStatus.Unlock) {continue;}
                if(plate.fillType != PlateFillType.None) {continue;}
                if(plate.plateData.foodInstanceId == this.foodData.instanceId)
                {
                    plate.setFood(this);
                    break;
                }
            }
        }else{
            // Otherwise the caller passes the target plate under the "plate" key.
            object obj = null;
            if(this._config.TryGetValue("plate", out obj))
            {
                ((Plate)obj).setFood(this);
            }
        }
    }

    protected override void createExtraParts()
    {
        base.createExtraParts();
        this.registerTouch();
        this.triggerSkillInterval("TimeSkill", "Time", false, null, true);
        // The compound skill applies only to newly made foods whose source is Compound or
        // AutoCompound; restored foods always get the common skill.
        bool isCompounded = !this.byData && (this.foodData.source == FoodSource.Compound || this.foodData.source == FoodSource.AutoCompound);
        this.triggerSkillInterval(isCompounded ? "CompoundActivateSkill" : "CommonActivateSkill", "Activate", false, null, true);
    }

    protected override void deleteExtraParts(){
        // The touch handlers are removed while the node still exists; foodData is cleared
        // afterwards.
        this.removeRegisterTouch();
        this.foodData = null;
        base.deleteExtraParts();
    }

    protected override void deleteNode(){
        // The drag copy goes back to the pool first, then the main node is detached and pushed
        // back. The node is set to null so that no later call reuses a pooled node.
        this.deleteDragNode();
        this.node.parent.RemoveChild(this.node);
        mainNode.pushFoodNode((FoodNode)this.node);
        this.node = null;
        base.deleteNode();
    }

    public override void update(float dt){
        base.update(dt);
    }

    /// <summary>
    /// Found by scanning the plates for one whose food is this item. It is null when no plate holds
    /// it, so callers must check.
    /// </summary>
    public Plate plate {
        get {
            foreach(Plate plate in this.unitMgr.plates)
            {
                if(plate.food == this) { return plate; }
            }
            return null;
        }
    }

    public int foodStatus{
        get { return this._foodStatus; }
        // There is no equality check, so setting the same status reruns its action. The action's
        // one-time part is skipped by comparing prevStatus, but removing the drag copy and
        // repositioning always run. The status is also written to foodData.
        set {
            int prevStatus = this._foodStatus;
            this._foodStatus = value;
            foodData.status = this._foodStatus;

            if(this._foodStatus == FoodStatus.Circle) { this.runCircleAction(prevStatus); }
            else if(this._foodStatus == FoodStatus.Stay) { this.runStayAction(prevStatus); }
        }
    }

    void runCircleAction(int prevStatus){
        // Entering Circle disables dragging, dims the node to half alpha and starts the skill
        // circle.
        if(prevStatus != FoodStatus.Circle)
        {
            this.node.draggable = false;
            this.node.alpha = 0.5f;
            this.mainNode.updateOutputUI();
            this.skillManager.startCircle();
        }
        this.deleteDragNode();
        this.updatePosition();
    }

    void runStayAction(int prevStatus){
        // Entering Stay re-enables dragging, restores full alpha and stops the circle.
        if(prevStatus != FoodStatus.Stay)
        {
            this.node.draggable = true;
            this.node.alpha = 1f;
            this.skillManager.stopCircle();
            this.mainNode.updateOutputUI();
        }
        this.deleteDragNode();
        this.updatePosition();
    }

    public void updatePosition(){
        Plate plate = this.plate;
        if(plate != null)
        {
            // The food node takes the size and position of its plate's node.
            this.node.size = plate.node.size;
            this.node.xy = plate.node.xy;
        }
        this.skillManager.updatePosition();
    }

    void registerTouch()
    {
        this.node.onDragStart.Add(this.onDragStart);
        this.node.onDragMove.Add(this.onDragMove);
        this.node.onDragEnd.Add(this.onDragEnd);
        this.node.onTouchBegin.Add(this.onTouchBegin);
        this.node.onTouchMove.Add(this.onTouchMove);
        this.node.onTouchEnd.Add(this.onTouchEnd);
        this.node.onClick.Add(this.onClick);
    }
    void removeRegisterTouch(){
        this.node.onDragStart.Remove(this.onDragStart);
        this.node.onDragMove.Remove(this.onDragMove);
        this.node.onDragEnd.Remove(this.onDragEnd);
        this.node.onTouchBegin.Remove(this.onTouchBegin);
        this.node.onTouchMove.Remove(this.onTouchMove);
        this.node.onTouchEnd.Remove(this.onTouchEnd);
        this.node.onClick.Remove(this.onClick);
    }

    void onDragStart(EventContext eventContext){
        // Drags count only in Stay; other states are ignored here and snapped back in onDragEnd.
        if(this._foodStatus != FoodStatus.Stay) { return ;}
        // Other foods with the same id get a merge hint, except those whose status is 1.
        foreach(Food food in this.unitMgr.foods)
        {
            if(food == this) { continue; }
            if(food.foodStatus == 1) {continue; }
            if(food.foodData.id == this.foodData.id)
            {
                food.showTips = true;
            }
        }
        this.createDragNode();
        // Raises the dragged node to the "21" graphics layer; onDragEnd puts it back to
        // NGraphics.sortingLayer.
        Common.ChangeGraphicsLayer(this.node.displayObject, "21");
        GuideDataHandler.PostNotification("FoodStartDragNotification", null, null);
    }

    void onDragMove(EventContext eventContext){
        if(this._foodStatus != FoodStatus.Stay) { return ;}
    }

    void onDragEnd(EventContext eventContext)
    {
        if(this._foodStatus != FoodStatus.Stay) { 
            this.updatePosition();
            return ;
        }
        // Clears the hint on every other food with the same id, without the status filter used
        // when the hints were set.
        foreach(Food food in this.unitMgr.foods)
        {
            if(food == this) { continue; }
            if(food.foodData.id == this.foodData.id)
            {
                food.showTips = false;
            }
        }

        // The drop is resolved before the layer reset, the trash animation stop and the save, so
        // the saved food state reflects the outcome.
        this.handlerDrag();
        Common.ChangeGraphicsLayer(this.node.displayObject, NGraphics.sortingLayer);
        this.mainNode.stopTrashAnimation();
        this.mainData.saveFood();
        GuideDataHandler.PostNotification("FoodStopDragNotification", null, null);
    }

    void onTouchBegin(EventContext eventContext){
        this.skillManager.onTouchBegin();
    }

    void onTouchMove(EventContext eventContext){
        
    }

    void onTouchEnd(EventContext eventContext)
    {
    }

    void onClick(EventContext eventContext)
    {
        this.skillManager.onClick();
    }

    void createDragNode()
    {
        // Only one drag copy exists at a time.
        if(_dragNode != null) { return ;}
        _dragNode = this.mainNode.popFoodNode(mainData.getFoodUIData(this.foodData.id));
        this.node.parent.AddChild(_dragNode);
        this._dragNode.xy = this.node.xy;
        this._dragNode.alpha = 0.5f;
    }
    void deleteDragNode(){
        if(this._dragNode == null) { return ;}
        this._dragNode.alpha = 1f;
        this._dragNode.parent.RemoveChild(this._dragNode);
        this.mainNode.pushFoodNode(this._dragNode);
        this._dragNode = null;
    }
    
    /// <summary>
    /// Resolves a drop in a fixed order: the trash area first, then a target plate, then move,
    /// merge, swap or roll back. Every path except trash sets this food back to Stay, which removes
    /// the drag copy and snaps positions.
    /// </summary>
    FoodTouchOverStatus handlerDrag(){
        Table table = (Table)this.unitMgr.table;
        Plate curPlate = this.plate;
        if(table.checkTrashArea(this.node.xy, this.node.parent))
        {
            this.mainNode.updateOutputUI();
            this.unitMgr.removeFood(this);
            curPlate.setFood(null);
            return FoodTouchOverStatus.Trash;
        }

        Plate targetPlate = null;
        // A candidate plate must not be the current one, must be unlocked, and must be empty or
        // hold food whose status is not 1. The first candidate whose area contains the node
        // position wins.
        foreach(Plate plate in this.unitMgr.plates)
        {
            if(plate == curPlate){continue;}
            if(plate.plateStatus == PlateStatus.Lock) {continue; }
            if(plate.fillType != PlateFillType.None && plate.fillType != PlateFillType.Food) {continue; }
            if(plate.fillType == PlateFillType.Food && plate.food.foodStatus == 1){
                continue;
            }
            if(plate.checkContainsFood(this.node.xy))
            {
                targetPlate = plate;
                break;
            }
        }

        if(targetPlate == null)
        {
            this.foodStatus = FoodStatus.Stay;
            return FoodTouchOverStatus.RollBack;
        }
        if(targetPlate.food == null)
        {
            // While a guide is running the food is not moved and only snaps back, though Move is
            // still returned.
            if(!DataHandler<GuideDataHandler>.Instance.IsGuiding)
            {
                curPlate.setFood(null);
                targetPlate.setFood(this);
            }
            this.foodStatus = FoodStatus.Stay;
            return FoodTouchOverStatus.Move;
        }
        // Foods with the same id merge only below mainData.maxId; at the max id, two equal foods
        // fall through to the swap case.
        if(targetPlate.food.foodData.id == this.foodData.id && this.foodData.id < this.mainData.maxId)
        {
            compound(curPlate, targetPlate);
            return FoodTouchOverStatus.Compound;
        }
        if(targetPlate.food.foodStatus == FoodStatus.Stay)
        {
            // Swap: the target food moves to the current plate, and both foods are reset to Stay
            // so they reposition.
            curPlate.setFood(targetPlate.food);
            targetPlate.setFood(this);
            curPlate.food.foodStatus = FoodStatus.Stay;
            this.foodStatus = FoodStatus.Stay;
            return FoodTouchOverStatus.Exchange;
        }
        this.foodStatus = FoodStatus.Stay;
        return FoodTouchOverStatus.RollBack;
    }

    /// <summary>
    /// Merges two equal foods into one food of the next id on the target plate; two id 3 foods
    /// become one id 4 food. Both old foods are removed and their plates cleared before the new
    /// food is created, so the target plate is empty for it.
    /// </summary>
    public void compound(Plate curPlate, Plate targetPlate, int source = FoodSource.Compound)
    {
        GameSDK.ChannelManager.Instance.TrackingCompoundFood(UserBaseDataHandler.Instance.GameBaseUserData.userId, this.mainData.currentMaxId);

        // The turntable unlock state is read before and after the merge, and the right buttons
        // refresh only when this merge unlocked it.
        bool wasUnlocked = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("turntable", null, false);
        
        int newId = foodData.id + 1;
        this.unitMgr.removeFood(this);
        curPlate.setFood(null);
        this.unitMgr.removeFood(targetPlate.food);
        targetPlate.setFood(null);
        this.unitMgr.createFoodById(newId, source, targetPlate);
        this.mainNode.updateBuyButtonUI();

        bool isUnlocked = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("turntable");
        if(!wasUnlocked && isUnlocked)
        {
            this.mainNode.updateRightButtonUI();
        }
    }
}
