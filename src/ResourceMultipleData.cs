/// <summary>
/// A timed boost (modules "speedup", "gourmet", "autoAttack", "produce" and the chefs' "chefN"). It
/// runs until expireTime on the NTP clock. While it runs, multiple is its factor (1 once expired)
/// and, with an interval set, onExpireCallByInterval is raised every interval seconds. A positive
/// intervalCount limits those calls: each successful one uses one, and the last ends the boost.
/// A call that reports no success is retried on the next frames until it succeeds.
/// Every change of the expiry raises onExpireChange, the end raises onExpireOver.
/// </summary>
public class ResourceMultipleData
{
	public string module;

	/// <summary>
	/// Which multiplier of EducationData it feeds: 0 none (interval-driven), 1 gold, 2 speed,
	/// 3 output time, 4 produce.
	/// </summary>
	public int type;

	public float interval;
	public int intervalCount;

	/// <summary>
	/// The last interval call succeeded, so the next one waits a full interval.
	/// </summary>
	public bool intervalSuccess = true;

	/// <summary>
	/// The most time that can remain (0 for no limit).
	/// </summary>
	public float remainUpperLimitTime;

	public event OnExpireChange onExpireChange;
	public event OnExpireOver onExpireOver;
	public event OnExpireCallByInterval onExpireCallByInterval;

	float _multiple = 1f;
	float _currentIntervalDelay;

	public ResourceMultipleData()
	{
		isExpired = true;
	}

	public float multiple
	{
		get { return isExpired ? 1f : _multiple; }
		set { _multiple = value; }
	}

	/// <summary>
	/// NTP time (seconds) at which the boost ends.
	/// </summary>
	public double expireTime { get; private set; }

	/// <summary>
	/// The last change moved expireTime (false when it was set to the value it had).
	/// </summary>
	public bool expireChanged { get; private set; }

	public bool isExpired { get; private set; }

	/// <summary>
	/// Seconds left, 0 once expired.
	/// </summary>
	public double remainTime
	{
		get
		{
			double remain = expireTime - NTPManger.Instance.doubleTime;
			return remain > 0 ? remain : 0;
		}
	}

	/// <summary>
	/// Sets the expiry and works out from the clock whether the boost runs. Raises nothing: the
	/// callers set it at start, before they listen, and again on focus to catch up with the clock.
	/// </summary>
	public void setExpireTime(double time)
	{
		expireChanged = time != expireTime;
		expireTime = time;
		isExpired = remainTime <= 0;
	}

	/// <summary>
	/// Adds time to the boost: from now when it has expired, else on top of what is left, up to
	/// remainUpperLimitTime. Raises onExpireChange.
	/// </summary>
	public void addRemainTime(double time)
	{
		double remain = remainTime + time;
		if (remainUpperLimitTime > 0 && remain > remainUpperLimitTime)
		{
			remain = remainUpperLimitTime;
		}
		if (isExpired)
		{
			_currentIntervalDelay = 0;
		}
		setExpireTime(NTPManger.Instance.doubleTime + remain);
		raiseExpireChange();
	}

	public void update(float dt)
	{
		if (isExpired)
		{
			return;
		}

		if (remainTime <= 0)
		{
			expire();
			return;
		}

		if (interval > 0 && onExpireCallByInterval != null)
		{
			_currentIntervalDelay += dt;
			if (!intervalSuccess || _currentIntervalDelay >= interval)
			{
				bool success = true;
				onExpireCallByInterval(this, ref success);
				intervalSuccess = success;
				if (success)
				{
					_currentIntervalDelay = 0;
					if (intervalCount > 0)
					{
						intervalCount--;
						if (intervalCount == 0)
						{
							expireTime = NTPManger.Instance.doubleTime;
							expire();
							return;
						}
						expireChanged = true;
						raiseExpireChange();
					}
				}
			}
		}
	}

	/// <summary>
	/// Raises onExpireChange with the state as it is, so listeners refresh.
	/// </summary>
	public void updateRemainTimeEvent()
	{
		expireChanged = false;
		raiseExpireChange();
	}

	void expire()
	{
		isExpired = true;
		expireChanged = true;
		intervalCount = 0;
		_currentIntervalDelay = 0;
		raiseExpireChange();
		if (onExpireOver != null)
		{
			onExpireOver(this);
		}
	}

	void raiseExpireChange()
	{
		if (onExpireChange != null)
		{
			onExpireChange(this);
		}
	}
}
