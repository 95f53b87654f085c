using System.Collections.Generic;
using GameLib.NotificationCenter;

using EducationUI;

/// <summary>
/// Base of the skills a unit runs (TimeSkill, the activate skills, HurtAnimationDisplay). Unit
/// makes one by class name, calls initialize with the parameters, then startWithUnit; its
/// SkillManager runs update each frame and calls stop once isDone is true or the unit goes.
/// </summary>
public class SkillInterval
{
	public Unit unit;

	public SkillInterval()
	{
	}

	protected EducationNode mainNode
	{
		get { return unit.mainNode; }
	}

	protected EducationData mainData
	{
		get { return unit.mainData; }
	}

	protected UnitManager unitMgr
	{
		get { return unit.unitMgr; }
	}

	protected NotificationCenter noticeCenter
	{
		get { return NotificationCenter.Default; }
	}

	public virtual void initialize(Dictionary<string, object> parameters)
	{
	}

	public virtual void startWithUnit(Unit unit)
	{
		this.unit = unit;
	}

	public virtual void update(float dt)
	{
	}

	public virtual void stop()
	{
	}

	/// <summary>
	/// True once the skill has finished; by default a skill runs until its unit goes.
	/// </summary>
	public virtual bool isDone()
	{
		return false;
	}

	public virtual void tapBtnEvent(bool showAni)
	{
	}

	public virtual void onClick()
	{
	}

	public virtual void onTouchBegin()
	{
	}

	public virtual void updatePosition()
	{
	}

	public virtual void unitUnderAttack(UnitUnderAttackObject obj)
	{
	}

	public virtual void addMixAnimation(UnitMixAnimationObject obj)
	{
	}

	public virtual void removeMixAnimation(UnitMixAnimationObject obj)
	{
	}

	public virtual void removeAllMixAnimation()
	{
	}
}
