/*
 * Parses the reward table from protobuf bytes into ConfigRoot and looks rewards up by id,
 * returning the whole entry, its first reward, or its reward list copied into a List.
 */
using System.Collections.Generic;
using UnityEngine;
using Google.Protobuf.Collections;
using Google.Protobuf;

public sealed class RewardDataHandler : ConfigHandler<RewardDataHandler>
{
	public RewardDataHandler(){}

	#region IDataHandler implementation
    public RewardConfigRoot ConfigRoot { get; private set; }

    protected override void OnInit ()
	{
        isProtobuf = true;
        _configRelativeURL = "reward.bytes";
	}

    protected override void OnLoadConfig( TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        ConfigRoot = RewardConfigRoot.Parser.ParseFrom(textAsset.bytes);
    }

	public ObjectKeyCount GetFirstReward(int rewardId)
	{
        return GetRewardConfig(rewardId).FirstReward;
	}

    public List<ObjectKeyCount> GetRewardList(int rewardId)
    {
        return ConfigRoot.Config[rewardId].List.toList();
    }

    public MapField<int, RewardConfig> GetRewardConfigs()
    {
        return ConfigRoot.Config;
    }

    public RewardConfig GetRewardConfig(int rewardId)
    {
        // Reward ids index a protobuf map, whose indexer throws for an id not in the table;
        // GetRewardList uses the same lookup.
        return ConfigRoot.Config[rewardId];
    }
	#endregion
}
