using System;
using System.Collections.Generic;
using FairyGUI;

using EducationUI;

/// <summary>
/// Flags a unit shares with its skills.
/// </summary>
public class UnitOtherData
{
	/// <summary>
	/// The unit may play hurt animations now (the boss sets it while it holds still).
	/// </summary>
	public bool UnitHurtAnimation;
}

/// <summary>
/// Base of the board units (table, plates, foods, plate fills, boss). UnitManager makes them by
/// class name through getUnit, which runs prepareCreate, createNode and createExtraParts in that
/// order. A unit flagged deleteLater is deleted by UnitManager's next update through deleteNow.
/// </summary>
public class Unit
{
	/// <summary>
	/// Food states as UnitManager names them (Food.Status). They share FoodStatus's value space:
	/// Activate is a food under its lid, waiting for a tap (FoodStatus.LOCK); Wait is a food resting
	/// on its plate (FoodStatus.Stay); Circle is 3, the value EducationData.getFoodCircleCount counts.
	/// </summary>
	public class Status
	{
		public const int Wait		= 2;
		public const int Activate	= 1;
		public const int Circle		= 3;
	}

	public int group;
	public bool deleteLater;
	public GComponent node;
	public UnitOtherData otherData = new UnitOtherData();
	public SkillManager skillManager { get; private set; }

	/// <summary>
	/// The create parameters ("data", "plate", "config", "byData").
	/// </summary>
	protected Dictionary<string, object> _config;

	bool _deleted;

	public EducationNode mainNode { get; private set; }

	public EducationData mainData
	{
		get { return mainNode.mainData; }
	}

	public UnitManager unitMgr
	{
		get { return mainNode.unitMgr; }
	}

	/// <summary>
	/// Makes the unit of the named class (a Unit subclass with a parameterless constructor) and
	/// creates it.
	/// </summary>
	public static Unit getUnit(EducationNode mainNode, string className, Dictionary<string, object> parameters)
	{
		Unit unit = (Unit)Activator.CreateInstance(Type.GetType(className));
		unit.mainNode = mainNode;
		unit._config = parameters != null ? parameters : new Dictionary<string, object>();
		unit.skillManager = new SkillManager(unit);
		unit.prepareCreate();
		unit.createNode();
		unit.createExtraParts();
		return unit;
	}

	protected virtual void prepareCreate()
	{
	}

	protected virtual void createNode()
	{
	}

	protected virtual void createExtraParts()
	{
	}

	protected virtual void deleteExtraParts()
	{
	}

	protected virtual void deleteNode()
	{
		node = null;
	}

	public virtual void update(float dt)
	{
		skillManager.update(dt);
	}

	/// <summary>
	/// Stops the skills first (a finished skill still writes to its unit), then removes the extra
	/// parts and the node. A second call does nothing.
	/// </summary>
	public void deleteNow()
	{
		if (_deleted)
		{
			return;
		}
		_deleted = true;
		deleteLater = true;
		skillManager.stopAll();
		deleteExtraParts();
		deleteNode();
	}

	/// <summary>
	/// Makes the named SkillInterval subclass, initializes it with parameters and keeps it under
	/// key. When the key already holds a skill, replace stops that one first; otherwise the new one
	/// is dropped. startNow starts it on this unit at once, else at the skill manager's next update.
	/// </summary>
	public void triggerSkillInterval(string className, string key, bool replace, Dictionary<string, object> parameters, bool startNow)
	{
		SkillInterval skill = (SkillInterval)Activator.CreateInstance(DataUtils.getType(className));
		skill.initialize(parameters != null ? parameters : new Dictionary<string, object>());
		skillManager.addSkill(key, skill, replace, startNow);
	}

	// EducationNode.updatePlateView calls these on the plates as Unit: they reach Plate's own.
	public void updateStatusByData()
	{
		((Plate)this).updateStatusByData();
	}

	public void updateFillUnitPosition()
	{
		((Plate)this).updateFillUnitPosition();
	}
}
