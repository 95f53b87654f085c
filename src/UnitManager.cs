/*
 * Owns the game units, kept in one list per UnitGroup index. mainNode must be set before
 * preloadUnit, which builds the table, plates, stored foods and boss from mainNode.mainData. Each
 * update runs every unit and then destroys the units flagged deleteLater, so removal waits until
 * all units have updated. Creation helpers put foods and plate fills on the first free unlocked
 * plate, and fixFoods repairs foods left without a plate or too many circling.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using FairyGUI;

public class UnitManager
{
	#region Units

	/// <summary>
	/// Indexed by group constant; the constructor gives every slot a list.
	/// </summary>
	private ExtendList<Unit>[] _units;
	
	public Boss boss { get; private set; }
	public EducationUI.EducationNode mainNode;

	public UnitManager ()
	{
		_units = new ExtendList<Unit>[UnitGroup.Max];
		for (int i = 0; i < UnitGroup.Max; ++i)
		{
			_units [i] = new ExtendList<Unit>();
		}
	}
	
	public void preloadUnit()
	{
		createUnit (UnitGroup.Table, null);
		
		foreach (var plate in mainNode.mainData.plateDatas) {
			Dictionary<string, object> parameters = new Dictionary<string, object> ();
			parameters.Add ("data", plate);
			createUnit (UnitGroup.Plate, parameters);
		}
		foreach (var foodData in mainNode.mainData.getFoodDatas()) {
			createFoodByData (foodData);
		}
		
		Dictionary<string, object> parameters1 = new Dictionary<string, object> ();
		parameters1.Add ("data", mainNode.mainData.bossData);
		boss = (Boss)createUnit (UnitGroup.Boss, parameters1);
	}
	
	public void stop()
	{
		deleteAllUnits ();
		mainNode = null;
	}

	#endregion
	
	#region 单个对象
	
	public Unit table
	{
		// The first Table unit, which preloadUnit creates before any other unit.
		get { return _units[UnitGroup.Table][0]; }
	}
	
	public Unit[] plates
	{
		get { return _units [UnitGroup.Plate].ToArray; }
	}
	
	public Unit[] foods
	{
		get{ return _units [UnitGroup.Food].ToArray; }
	}

	public ExtendList<Unit> foodList
	{
		get{ return _units [UnitGroup.Food]; }
	}


	#endregion
	
	public void update(float dt)
	{
		foreach (ExtendList<Unit> unitList in _units) {
			Unit[] units = unitList.ToArray;
			foreach (Unit unit in units) {
				unit.update (dt);
			}
		}
		
		// Deletion runs only after the first pass has finished, so a unit flagged by another
		// unit's update is not destroyed while updates are still running.
		foreach (ExtendList<Unit> unitList in _units) {
			bool remove = false;
			Unit[] units = unitList.ToArray;
			
			foreach (Unit unit in units) {
				if (unit.deleteLater) {
					unit.deleteNow();
					remove = true;
				}
			}
			
			if (remove) {
				unitList.RemoveAll (x => x.deleteLater);
			}
		}
	}
	
	public void deleteAllUnits()
	{
		// Groups are torn down from the highest index down, and each unit gets deleteNow before
		// its list is cleared.
		for (var i = _units.Length - 1; i >= 0; i--)
		{
			ExtendList<Unit> unitList = _units[i];
			
			Unit[] units = unitList.ToArray;
			foreach (Unit unit in units) {
				unit.deleteNow ();
			}
			
			unitList.Clear();
		}
	}
	
	#region create
	
	private Unit createUnit(int group, Dictionary<string, object> parameters, string className = null)
	{
		// A className overrides the group's default class, which lets plate fills of different
		// kinds share one group.
		Unit unit = Unit.getUnit (mainNode, className == null ? UnitGroup.ClassNames [group] : className, parameters);
		unit.group = group;
		_units[group].Add (unit);
		
		return unit;
	}
	
	public void createFoodByData(FoodData data, bool byData = true)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object> ();
		parameters ["data"] = data;
		parameters ["byData"] = byData;
		createUnit (UnitGroup.Food, parameters);
	}
	
	public void createFoodById(int id, int source, Unit p)
	{
		// The new food is added to mainData before its unit exists, so the stored food data
		// already includes it.
		FoodData data = mainNode.mainData.getNextFoodData (id, source);
		mainNode.mainData.addFood (data, source);
		
		Dictionary<string, object> parameters = new Dictionary<string, object> ();
		parameters ["data"] = data;
		parameters ["plate"] = p;
		createUnit (UnitGroup.Food, parameters);
	}

	public void removeFood(Food food)
	{
		mainNode.mainData.removeFood (food.foodData);
		// Only flagged here; the next update destroys the unit and drops it from its list.
		food.deleteLater = true;
	}

	public Unit getUnusedPlate()
	{
		// Returns the first matching plate in plates order, or null; getPlateFull is true exactly
		// when this would return null.
		foreach (Plate plate in plates) {
			if (plate.fillType == PlateFillType.Nothing && plate.plateStatus == PlateStatus.Unlock) {
				return plate;
			}
		}
		
		return null;
	}

	public bool getPlateFull()
	{
		foreach (Plate plate in plates) {
			if (plate.fillType == PlateFillType.Nothing && plate.plateStatus == PlateStatus.Unlock) {
				return false;
			}
		}
		return true;
	}
	
	public Food getActivateFood()
	{
		foreach (Plate plate in plates) {
			if(plate.fillType==PlateFillType.Food&&plate.plateStatus==PlateStatus.Unlock && 
			   plate.food!=null && plate.food.foodStatus==Food.Status.Activate)
			{
				return plate.food;
			}
		}
		return null;
	}
	
	public Gourmet getGourmet()
	{
		var units = _units [UnitGroup.PlateFill].ToArray;
		foreach (PlateFillUnit item in units) {
			if (item.fillType == PlateFillType.Gourmet)
			{
				return (Gourmet)item;
			}
		}
		return null;
	}

	public FreeGemGift getFreeGemGift()
	{
		// Same lookup as getGourmet: every plate fill is in group index 3.
		var units = _units [UnitGroup.PlateFill].ToArray;
		foreach (PlateFillUnit item in units) {
			if (item.fillType == PlateFillType.FreeGemGift) {
				return (FreeGemGift)item;
			}
		}
		return null;
	}
	
	public bool createFoodByReward(int id, int source = FoodSource.Reward, bool record = true)
	{
		Unit plate = getUnusedPlate ();
		if (plate == null) {
			// With no free plate and record true, the id and source go to addFoodProduce instead;
			// false is returned in both cases.
			if (record) {
				mainNode.mainData.addFoodProduce (id, source);
			}
			return false;
		}
		
		
		createFoodById (id, source, plate);
		return true;
	}
	
	public bool createFoodByOperate(int id, int source)
	{
		Unit plate = getUnusedPlate ();
		if (plate == null) {
			return false;
		}
		createFoodById (id, source, plate);
		return true;
	}
	
	public void fillFoodByOperate(int id, int source)
	{
		// Each plate that is free and unlocked when reached gets its own food, so one call can
		// fill several plates.
		foreach (Plate plate in plates) {
			if(plate.fillType==PlateFillType.Nothing && plate.plateStatus==PlateStatus.Unlock)
			{
				createFoodById (id, source, plate);
			}
		}
	}
	
	public bool createGourmet(object config)
	{
		return createPlateFill (config, "Gourmet");
	}
	
	public bool createNewspaper(object config)
	{
		
		return createPlateFill (config, "Newspaper");
	}

	public bool createFreeGemGift(object config)
	{
		return createPlateFill (config, "FreeGemGift");
	}
	
	public bool createPlateFill(object config, string className)
	{
		Unit plate = getUnusedPlate ();

		if (plate == null) {
			return false;
		}
		
		Dictionary<string, object> parameters = new Dictionary<string, object> ();
		parameters.Add ("config", config);
		parameters.Add ("plate", plate);
		createUnit (UnitGroup.PlateFill, parameters, className);
		
		return true;
	}
	
	#endregion

	#region fix bug
	
	public void fixFoods()
	{
		var noPlateFs = new List<Food>();
		var fs = new List<Food>();

		// Foods already flagged for deletion are skipped; the rest are split into plate-less and
		// plated lists.
		foreach(Food food in foods)
		{
			if(food.deleteLater)
				continue;

			if (food.plate == null) 
			{
				noPlateFs.Add (food);
			} 
			else 
			{
				fs.Add (food);
			}
		}

		
		//fix by plate
		if (noPlateFs.Count > 0) {
			// The helpers shrink noPlateFs in place, which is why each later step checks its Count
			// again. The steps run in order: place on free plates, swap with low-id plated foods,
			// then delete the rest.
			fixFoodByPlate(noPlateFs);
			mainNode.mainData.saveFood();
		}
		
		//fix by food
		if (noPlateFs.Count > 0) {
			fixFoodByFood(noPlateFs, fs);
			mainNode.mainData.saveFood ();
		}
		
		if (noPlateFs.Count > 0) {
			// Whatever could not be placed or swapped is deleted along with its food data.
			noPlateFs.ForEach (x => {
				removeFood(x);
			});
			mainNode.mainData.saveFood();
		}

		// If more foods are circling than maxCircle allows, the excess circling foods are switched
		// to Wait in foods order. For example, 7 circling with a max of 5 switches up to 2.
		var currentCount = mainNode.mainData.getFoodCircleCount ();
		var max = mainNode.mainData.maxCircle;
		if(currentCount>max)
		{
			int ex = currentCount-max;
			foreach (Food food in foods) {
				if(ex<=0)
					break;
				if(food.foodStatus==Food.Status.Circle){
					food.foodStatus=Food.Status.Wait;
					ex--;
				}
			}
			mainNode.mainData.saveFood();
		}
	}
	
	private void fixFoodByPlate(List<Food> fs )
	{
		foreach (Plate plate in plates) {
			if (fs.Count == 0)
				break;
				
			if(plate.plateStatus!=PlateStatus.Unlock)
				continue;
			
			if(plate.fillType!=PlateFillType.Nothing)
				continue;
			
			// Foods are taken from the front of the list, and the loop stops once the list is
			// empty.
			plate.setFood(fs[0]);
			fs.RemoveAt(0);
		}
	}
	
	private void fixFoodByFood(List<Food> fs, List<Food> ofs)
	{
		if (ofs.Count == 0)
			return;
		
		// Both lists are sorted by ascending food id, so the lowest-id plated foods are replaced
		// first. Example: plated 2, 5, 9 and plate-less 1, 4, 7 give 4 the plate of 2 and 7 the
		// plate of 5, while 1 is left for fixFoods to delete.
		ofs.Sort ((Food x, Food y) => {
			return x.foodData.id.CompareTo(y.foodData.id);
		});
		fs.Sort ((Food x, Food y) => {
			return x.foodData.id.CompareTo(y.foodData.id);
		});
		
		Food firstFood = ofs[0];
		
		var otherFods = fs.FindAll (x=>x.foodData.id>firstFood.foodData.id);
		for(int i=0;i<otherFods.Count && i<ofs.Count;i++){
			Food of=otherFods[i];
			Food f=ofs[i];
			Plate fp = f.plate;
			
			// The plate was read before removeFood so the replacement can be set on it.
			removeFood(f);
			fp.setFood(of);
			fs.Remove(of);
		}
		
	}
	#endregion
}
