/// <summary>
/// The chef ability button as the upgrade window sees ChefUseSkillData.status: Unlock means ready to
/// press (ChefUseSkillStatus.Lock), WorkEffectLock means running (ChefUseSkillStatus.Unlock) and
/// ButtonCdLock means cooling down (ChefUseSkillStatus.Refresh).
/// </summary>
public enum UseSkillStatus
{
	None = ChefUseSkillStatus.None,
	Unlock = ChefUseSkillStatus.Lock,
	WorkEffectLock = ChefUseSkillStatus.Unlock,
	ButtonCdLock = ChefUseSkillStatus.Refresh,
}
