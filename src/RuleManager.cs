using System.Collections.Generic;

using EducationUI;

/// <summary>
/// Runs the rules of the main scene by the game status that EducationNode passes on: Start starts
/// them, Progress lets update tick them, Stop and Over stop them. Taps reach them only while they
/// are started.
/// </summary>
public class RuleManager
{
	public EducationNode mainNode;

	readonly List<Rule> _rules = new List<Rule>();
	GameStatus _status;
	bool _started;

	public void addRule(Rule rule)
	{
		rule.ruleMgr = this;
		_rules.Add(rule);
	}

	public void updateStatus(GameStatus status)
	{
		_status = status;
		if (status == GameStatus.Start)
		{
			startRules();
		}
		else if (status == GameStatus.Stop || status == GameStatus.Over)
		{
			stopRules();
		}
	}

	public void update(float dt)
	{
		if (_status != GameStatus.Progress || !_started)
		{
			return;
		}
		foreach (Rule rule in _rules.ToArray())
		{
			rule.progressUpdate(dt);
		}
	}

	public void tapBtnEvent()
	{
		if (!_started)
		{
			return;
		}
		foreach (Rule rule in _rules.ToArray())
		{
			rule.tapBtnEvent(true);
		}
	}

	public void tapSpeedupProduce()
	{
		if (!_started)
		{
			return;
		}
		foreach (Rule rule in _rules.ToArray())
		{
			rule.tapSpeedupProduce();
		}
	}

	/// <summary>
	/// Stops the rules if they still run and drops them.
	/// </summary>
	public void stop()
	{
		stopRules();
		_rules.Clear();
		mainNode = null;
	}

	void startRules()
	{
		if (_started)
		{
			return;
		}
		_started = true;
		foreach (Rule rule in _rules.ToArray())
		{
			rule.startGame();
		}
	}

	void stopRules()
	{
		if (!_started)
		{
			return;
		}
		_started = false;
		foreach (Rule rule in _rules.ToArray())
		{
			rule.stopGame();
		}
	}
}
