/// <summary>
/// Ids of the left side buttons, as UnlockSystemDataHandler.ChangeSystemId gives them (turntable 1,
/// mission 2). Guide 12, which runs when the mission system unlocks, points at BOSS.
/// </summary>
public enum RoomBtnIdEnum
{
	BOSS = 2,
}
