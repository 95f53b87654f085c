/*
 * Manages a daily group of missions tied to a food id. The group is loaded from config ids on
 * first run or from saved data. start resets each mission's target for the food, sets the next
 * local-midnight deadline from NTP time and raises the start and update events. updateByNtpTime
 * restarts the group once that deadline passes and otherwise refreshes remainTime. Stat counting
 * is ignored until a positive food id is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MissionGroupData
{
	public bool hadTips;
	public Dictionary<string, object> cacheData;
	
	public MissionGroupData ()
	{
		cacheData = new Dictionary<string, object> ();
		missionDatas = new ExtendList<MissionData> ();
	}

	/// <summary>
	/// 该组任务对应的是哪个食物(0为未开)
	/// </summary>
	public int foodId { get; private set; }

	/// <summary>
	/// 当前任务距离下次刷新时间的剩余时间
	/// </summary>
	public int remainTime { get; private set; }

	/// <summary>
	/// 当前任务下次刷新的具体时间
	/// </summary>
	public int targetTime { get; private set; }

	/// <summary>
	/// 该组任务中有多少个任务
	/// </summary>
	public  ExtendList<MissionData> missionDatas { get; private set; }

	/// <summary>
	/// A foodId of 0 means the group hasn't started; statCount and updateByNtpTime do nothing until
	/// start sets a positive id.
	/// </summary>
	public bool isOpen { get { return foodId > 0; } }

	public void reloadData (Dictionary<int, MissionConfig> missionConfigs, List<object> config,
	                        Dictionary<string, object> parameters)
	{
		// A null saved dictionary means first run, so the missions are built from config ids
		// instead.
		if (parameters == null)
		{
			reloadDataByConfig (missionConfigs, config);
		}
		else
		{
			reloadDataByData (missionConfigs, parameters);
		}
		updateValue ();
	}

	/// <summary>
	/// 根据配置重置数据
	/// </summary>
	/// <param name="missionConfigs">Mission configs.</param>
	/// <param name="config">Config.</param>
	private void reloadDataByConfig (Dictionary<int, MissionConfig> missionConfigs, List<object> config)
	{
		foreach(object obj in config)
		{
			MissionData md = new MissionData ();
			// Each entry is a mission id; an id missing from missionConfigs throws
			// KeyNotFoundException.
			md.reloadDataByConfig (missionConfigs [ObjectConvert.toInt (obj)]);
			missionDatas.Add (md);
		}
		foodId = 0;
		targetTime = 0;
		remainTime = 0;
	}

	/// <summary>
	/// 根据数据重置
	/// </summary>
	/// <param name="missionConfigs">Mission configs.</param>
	/// <param name="parameters">Parameters.</param>
	private void reloadDataByData (Dictionary<int, MissionConfig> missionConfigs, Dictionary<string, object> parameters)
	{
		List<object> datas = DictionaryConvert.listValue (parameters, "list");
		foreach(object obj in datas)
		{
			MissionData md = new MissionData ();
			md.reloadDataByData (missionConfigs, ObjectConvert.toDictionary (obj));
			missionDatas.Add (md);
		}
		foodId = DictionaryConvert.intValue (parameters, "foodId", 0);
		targetTime = DictionaryConvert.intValue (parameters, "targetTime", 0);
		// remainTime isn't saved; it stays 0 until start or updateByNtpTime computes it from
		// targetTime.
		remainTime = 0;
	}

	private void updateValue ()
	{
	}

	public void start (int foodId)
	{
		this.foodId = foodId;
		foreach(MissionData data in missionDatas.ToArray)
		{
			data.start (this.foodId);
		}
		double nowTime = NTPManger.Instance.doubleTime;
		// The NTP seconds are added to the local-time conversion of DTC.UnixDateTime to get the
		// current local date and time.
		DateTime nowDateTime = TimeZone.CurrentTimeZone.ToLocalTime (DTC.UnixDateTime);
		DateTime nowTime2 = nowDateTime.AddSeconds (nowTime);
		DateTime todayMorning = new DateTime(nowTime2.Year, nowTime2.Month, nowTime2.Day);
		DateTime tomorrowMorning = todayMorning.AddSeconds(24 * 3600);
		// Example: at 22:30:00 local time, the next midnight is 5400 s away, so remainTime is 5402
		// and the deadline falls 2 seconds after midnight; fractional seconds are truncated.
		remainTime = (int)(tomorrowMorning - nowTime2).TotalSeconds + 2;
		// targetTime is on the same integer NTP-second scale that updateByNtpTime compares
		// against.
		targetTime = (int)nowTime + remainTime;
		if (onMissionStartEvent != null)
		{
			onMissionStartEvent();
		}
		if (onMissionUpdateEvent != null)
		{
			onMissionUpdateEvent();
		}
		hadTips = true;
		Debug.Log ("mission.start.remainTime:" + remainTime + ", targetTime:" + targetTime);
	}

	public bool updateByNtpTime (int ntpTime)
	{
		if (!isOpen)
		{
			return false;
		}
		bool refreshState = false;
		if (targetTime <= ntpTime)
		{
			// Once the deadline is reached, the group restarts for the current highest food id,
			// which sets a new deadline and raises both events.
			start (DataHandler<FoodDataHandler>.Instance.currentMaxId);
			refreshState = true;
		}
		else
		{
			remainTime = targetTime - ntpTime;
			if (onMissionUpdateEvent != null)
			{
				onMissionUpdateEvent();
			}
			Debug.Log ("mission.update.remainTime:" + remainTime + ", targetTime:" + targetTime);
		}
		return refreshState;
	}

	public void statCount (int type)
	{
		if (!isOpen)
		{
			return;
		}
		// The first pass counts missions of this type that became complete on this call, and that
		// number then advances every All-type mission; finishing two missions at once moves an All
		// mission by 2.
		int unclaimCount = 0;
		foreach(MissionData data in missionDatas.ToArray)
		{
			bool ready = data.statCount (type);
			if (ready)
			{
				unclaimCount++;
			}
		}
		if (unclaimCount > 0)
		{
			foreach(MissionData data in missionDatas.ToArray)
			{
				if (data.config.type == MissionType.All)
				{
					data.statCount (MissionType.All, unclaimCount);
				}
			}
		}
		// OnMissionStatEvent fires on every call while the group is open, even when no count
		// changed.
		if (OnMissionStatEvent != null)
		{
			OnMissionStatEvent();
		}
	}

	public event OnMissionStart onMissionStartEvent;
	public event OnMissionStat OnMissionStatEvent;
	public event OnMissionUpdate onMissionUpdateEvent;
	
	/// <summary>
	/// Writes foodId and a fresh list of each mission's dictionary into the shared cacheData; it
	/// doesn't set targetTime itself.
	/// </summary>
	public Dictionary<string, object> cacheUserData ()
	{
		cacheData ["foodId"] = foodId;
		List<object> missionList = new List<object>();
		foreach(MissionData md in missionDatas)
		{
			missionList.Add (md.toDictionary ());
		}
		cacheData ["list"] = missionList;
		return cacheData;
	}

	/// <summary>
	/// Updates foodId and targetTime and refreshes each mission's cached dictionary; the "list"
	/// entry is written only by cacheUserData, but it holds those same mission dictionaries, so it
	/// shows the refreshed values.
	/// </summary>
	public Dictionary<string, object> toDictionary ()
	{
		cacheData ["foodId"] = foodId;
		cacheData ["targetTime"] = targetTime;
		foreach(MissionData md in missionDatas)
		{
			md.toDictionary ();
		}
		return cacheData;
	}
}
