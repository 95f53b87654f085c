using System;

/// <summary>
/// Bit set of the skill kinds a chef config holds.
/// </summary>
[Flags]
public enum ChefSkillOption
{
	None			= 0,
	Output			= 1 << 0,
	TimeAttack		= 1 << 1,
	TapAttack		= 1 << 2,
	Compound		= 1 << 3,
	GoldReward		= 1 << 4,
	ProduceReduce	= 1 << 5,
	OfflineTime		= 1 << 6,
	Offline			= 1 << 7,
	AutoAttack		= 1 << 8,
	Buy				= 1 << 9,
	Attack			= 1 << 10,
}
