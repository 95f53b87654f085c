/*
 * Models a board slot that holds at most one fill unit and is found by id in the table's board
 * node. setFill keeps fillUnit, fillType, the food reference and the saved foodInstanceId in step.
 * updateStatusByData applies lock changes from PlateData.
 */
using UnityEngine;
using FairyGUI;

using EducationUI;

public class Plate : Unit
{
    /// <summary>
    /// Compared against PlateStatus values; it starts at 0 until updateStatusByData copies it from
    /// the data.
    /// </summary>
    public int plateStatus;

    public Plate(){
    }

    public PlateData plateData { get; private set; }
    public PlateFillUnit fillUnit { get; private set; }
    public PlateFillType fillType { get; private set; }
    public Food food { get; private set; }
    protected override void prepareCreate(){
        base.prepareCreate();
        plateData = (PlateData)this._config["data"];
    }

    protected override void createNode(){
        base.createNode();
        Table board = (Table)this.unitMgr.table;
        node = (GComponent)board.boardNode.GetChild("plateNode" + plateData.id);
    }

    protected override void createExtraParts(){
        base.createExtraParts();
        this.updateStatusByData();
    }

    protected override void deleteExtraParts(){
        this.food = null;
        this.fillUnit = null;
        this.plateData = null;
        base.deleteExtraParts();
    }

    public void setFood(Food u){
        setFill(u);
    }

    public void setFill(PlateFillUnit u){
        // Passing the current unit does nothing. Passing null clears the food and resets the saved
        // instance id to 0, but only if the plate held food.
        if(this.fillUnit == u) { return ;}
        this.fillUnit = u;
        if(this.fillUnit == null){
            if(this.fillType == PlateFillType.Food) { 
                this.plateData.foodInstanceId = 0;
                this.food = null;
            }
            this.fillType = PlateFillType.None;
        }else{
            this.fillType = this.fillUnit.fillType;
            // A new unit snaps to the plate position. If it is food, its instance id is saved so
            // that a restored Food can find this plate.
            this.fillUnit.node.xy = this.node.xy;
            if(this.fillType == PlateFillType.Food)
            {
                this.food = (Food)this.fillUnit;
                this.plateData.foodInstanceId = this.food.foodData.instanceId;
            }
        }
    }

    public void updateFillUnitPosition(){
        if(this.fillType == PlateFillType.None) { return ;}
        // Food positions itself; other units are sized and placed here and then redraw.
        if(this.fillType == PlateFillType.Food){
            this.food.updatePosition();
        }else{
            this.fillUnit.node.size = this.node.size;
            this.fillUnit.node.xy = this.node.xy;
            this.fillUnit.reloadSizeView();
        }
    }
   
    /// <summary>
    /// Used by Food.handlerDrag with the dragged node's position.
    /// </summary>
    public bool checkContainsFood(Vector2 pos){
        Rect rect = this.node.getArea();
        return rect.Contains(pos);
    }

    public void updateStatusByData(){
        int prevStatus = this.plateStatus;
        int newStatus = this.plateData.status;
        if(prevStatus == newStatus) { return ;}
        // Locking an unlocked plate detaches its food without deleting it. Gourmet and Newspaper
        // units are flagged deleteLater and then detached.
        if(prevStatus == PlateStatus.Unlock && newStatus == PlateStatus.Lock)
        {
            if(this.fillType == PlateFillType.Food) { 
                this.setFood(null);
            }else if(this.fillType == PlateFillType.Gourmet || this.fillType == PlateFillType.Newspaper)
            {
                this.fillUnit.deleteLater = true;
                this.setFill(null);
            }
        }
        this.plateStatus = newStatus;
    }
}
