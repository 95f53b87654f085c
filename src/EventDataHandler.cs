/*
 * Tracks activity events: EventStatus holds the status codes, and EventDataHandler parses the
 * protobuf event config, merges it with saved per-event records and keeps offline-time
 * bookkeeping. Loading user data builds the id-keyed records and derives two arrays sorted by
 * config order, one of the events flagged isEvent and one of all records. It then settles offline
 * durations and writes the records back. updateLastOfflineTime stamps the current time on eligible
 * records, and updateOfflineDuration later turns that stamp into accumulated duration; both call
 * SaveCacheData.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class EventStatus
{
    /// <summary>
    /// 没解锁
    /// </summary>
    public const int None = 0;

    /// <summary>
    /// 解锁中
    /// </summary>
    public const int Lock = 1;

    /// <summary>
    /// 已解锁
    /// </summary>
    public const int Unlock = 2;

    /// <summary>
    /// 刷新中
    /// </summary>
    public const int Refresh = 3;
}

public sealed class EventDataHandler : DataHandler<EventDataHandler>
{
    public EventConfigRoot configRoot { get; private set; }
    private Dictionary<int, EventData> _eventDatas;
    public EventData[] eventDataList { get; private set; }
    public EventData[] allEventDataList { get; private set; }

    protected override void OnInit()
    {
        _configRelativeURL = "event.bytes";
        _tableName = "event";
        isProtobuf = true;

        _eventDatas = new Dictionary<int, EventData>();
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);
        configRoot = EventConfigRoot.Parser.ParseFrom(textAsset.bytes);
    }

    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();

        // Saved entries are read first; configured events with no saved id then get default
        // records, so saved progress takes priority over config defaults.
        List<object> list = DictionaryConvert.listValue<string, object>(_userData, "list");
        if (list != null)
        {
            foreach (object info in list)
            {
                EventData eventData = new EventData();
                eventData.reloadData(ObjectConvert.toDictionary(info), configRoot);
                _eventDatas[eventData.id] = eventData;
            }
        }

        foreach (EventConfig ec in configRoot.Events)
        {
            EventData eventData = null;
            if (_eventDatas.TryGetValue(ec.Id, out eventData))
            {
                continue;
            }

            eventData = new EventData();
            eventData.reloadDataByConfig(ec);
            _eventDatas[eventData.id] = eventData;
        }

        List<EventData> eds = new List<EventData>();
        foreach (KeyValuePair<int, EventData> kvp in _eventDatas)
        {
            if(kvp.Value.isEvent)
            {
                eds.Add(kvp.Value);
            }
        }

        eds.Sort((x, y) => 
        {
            return x.config.Order.CompareTo(y.config.Order);
        });

        eventDataList = eds.ToArray();

        List<EventData> allEds = DictionaryConvert.getValuesList(_eventDatas);

        allEds.Sort((x, y) =>
        {
            return x.config.Order.CompareTo(y.config.Order);
        });

        allEventDataList = allEds.ToArray();

        // Must run after allEventDataList is assigned, since updateOfflineDuration returns early
        // while that array is null; it calls SaveCacheData before cacheUserData rewrites the list.
        updateOfflineDuration();

        cacheUserData();
    }

    public override void CleanCacheData()
    {
    }

    public override void SaveCacheData()
    {
        foreach (KeyValuePair<int, EventData> kvp in _eventDatas)
        {
            kvp.Value.toDictionary();
        }

        base.SaveCacheData();
    }

    /// <summary>
    /// Replaces the saved list with the serialized form of every record in _eventDatas.
    /// </summary>
    public void cacheUserData()
    {
        List<object> list = new List<object>();
        foreach (KeyValuePair<int, EventData> kvp in _eventDatas)
        {
            list.Add(kvp.Value.toDictionary());
        }

        _userData["list"] = list;
    }

    /// <summary>
    /// The dictionary indexer throws KeyNotFoundException for an id that has no record.
    /// </summary>
    public bool unlockEventById(int id)
    {
        return unlockEvent(_eventDatas[id]);
    }

    /// <summary>
    /// Unlocks only an event that is not coming soon and is in the Lock status; any other case
    /// returns false without changes.
    /// </summary>
    public bool unlockEvent(EventData eventData)
    {
        if(eventData.isComingSoon)
        {
            return false;
        }

        if(eventData.status != EventStatus.Lock)
        {
            return false;
        }

        eventData.eventUnlock();
        return true;
    }

    /// <summary>
    /// Linear scan by config key that returns the first match, or null when no record has that key.
    /// </summary>
    public EventData getEventData(string key)
    {
        foreach (KeyValuePair<int, EventData> kvp in _eventDatas)
        {
            if(kvp.Value.config.Key == key)
            {
                return kvp.Value;
            }
        }

        return null;
    }

    public void cleanUIData()
    {
        foreach (KeyValuePair<int, EventData> kvp in _eventDatas)
        {
             kvp.Value.uiData = null;
        }
    }

    /// <summary>
    /// 更新每个活动离线时间
    /// </summary>
    public void updateOfflineDuration()
    {
        if(allEventDataList == null)
        {
            return;
        }

        int time = NTPManger.Instance.time;

        foreach (var evendData in allEventDataList)
        {
            // The condition reduces to non-events or events in Unlock status. For example, a stamp
            // of 1000 and a current time of 1300 adds 300 to offlineDuration, while a stamp of 0
            // adds nothing; the stamp is then cleared. Other events have both fields reset to 0.
            if (!evendData.isEvent || (evendData.isEvent && evendData.status == EventStatus.Unlock))
            {
                int lastOfflineTime = evendData.lastOfflineTime;

                if(lastOfflineTime == 0)
                {
                    lastOfflineTime = time;
                }

                evendData.offlineDuration += time - lastOfflineTime;
                evendData.lastOfflineTime = 0;
            }
            else
            {
                evendData.offlineDuration = 0;
                evendData.lastOfflineTime = 0;
            }

            Debug.Log($"EventDataHandler.updateOfflineDuration:event.{evendData.config.Key}, offlineDuration.{evendData.offlineDuration}, lastOfflineTime.{evendData.lastOfflineTime}");
        }

        SaveCacheData();
    }

    /// <summary>
    /// 第一次更新可离线时间
    /// </summary>
    public void updateLastOfflineTime()
    {
        if (allEventDataList == null)
        {
            return;
        }

        int time = NTPManger.Instance.time;

        foreach (var evendData in allEventDataList)
        {
            // Uses the same eligibility as updateOfflineDuration: those records get the current
            // time as their stamp, and all others get 0, which updateOfflineDuration treats as no
            // elapsed time.
            if (!evendData.isEvent || (evendData.isEvent && evendData.status == EventStatus.Unlock))
            {
                evendData.lastOfflineTime = time;
            }
            else
            {
                evendData.lastOfflineTime = 0;
            }

            Debug.Log($"EventDataHandler.updateLastOfflineTime:event.{evendData.config.Key}, offlineDuration.{evendData.offlineDuration}, lastOfflineTime.{evendData.lastOfflineTime}");
        }

        SaveCacheData();
    }

    /// <summary>
    /// 重置活动数据到最初状态，以便重新运行去测试，用于测试
    /// </summary>
    public void revertInit()
    {
        // Each record resets itself and the result is saved; with no record dictionary nothing
        // happens.
        if(_eventDatas != null)
        {
            foreach (KeyValuePair<int, EventData> kvp in _eventDatas)
            {
                kvp.Value.revertInit();
            }

            SaveCacheData();
        }
    }
}
