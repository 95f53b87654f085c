using System.Collections.Generic;

using EducationUI;

/// <summary>
/// Base of the main scene's rules (ProduceRule, TouchRule, AttackRule, CompoundRule). RuleManager
/// runs them: startGame when the game starts, progressUpdate each frame while it is in progress,
/// stopGame when it stops or is over, and the tap events between start and stop.
/// </summary>
public class Rule
{
	internal RuleManager ruleMgr;

	public Rule(Dictionary<string, object> parameters)
	{
	}

	protected EducationNode mainNode
	{
		get { return ruleMgr.mainNode; }
	}

	protected EducationData mainData
	{
		get { return mainNode.mainData; }
	}

	protected UnitManager unitMgr
	{
		get { return mainNode.unitMgr; }
	}

	public virtual void startGame()
	{
	}

	public virtual void progressUpdate(float dt)
	{
	}

	public virtual void stopGame()
	{
	}

	public virtual void tapBtnEvent(bool showAni)
	{
	}

	public virtual void tapSpeedupProduce()
	{
	}
}
