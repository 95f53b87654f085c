/*
 * Parses the cost table from protobuf bytes and answers lookups by cost id, returning the whole
 * cost entry, its first cost item, or its item list as a repeated field or as a List.
 */
using System.Collections.Generic;
using UnityEngine;
using Google.Protobuf.Collections;
using Google.Protobuf;

public sealed class CostDataHandler : ConfigHandler<CostDataHandler>
{
	public CostDataHandler(){}

	#region IDataHandler implementation
	
	CostConfigRoot _configRoot;

	protected override void OnInit ()
	{
        isProtobuf = true;
        _configRelativeURL = "cost.bytes";
	}

    protected override void OnLoadConfig( TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        _configRoot = CostConfigRoot.Parser.ParseFrom(textAsset.bytes);
    }

	#endregion

	#region External Method
    public CostConfig GetCostConfig(int costId)
    {
        // The protobuf map indexer throws for an id that isn't in the table, and every other
        // lookup here goes through this one.
        return _configRoot.Config[costId];
    }

    public ObjectKeyCount GetFirstCost(int costId)
    {
        return GetCostConfig(costId).FirstCost;
    }

    public RepeatedField<ObjectKeyCount> GetCostRepeatField(int costId)
    {
        return GetCostConfig(costId).List;
    }

    public List<ObjectKeyCount> GetCostList(int costId)
    {
        return GetCostRepeatField(costId).toList <ObjectKeyCount>();
    }
	#endregion
}
