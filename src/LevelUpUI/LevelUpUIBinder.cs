/*
 * Maps each LevelUpUI package item URL to its C# class so that UIPackage.CreateObject builds that
 * class and runs its ConstructFromXML; BindAll must run before any of these items is created.
 */
using FairyGUI;

namespace LevelUpUI
{
	public class LevelUpUIBinder
	{
		public static void BindAll()
		{
			// Items whose URL constant is not referenced here are registered by literal URL.
			UIObjectFactory.SetPackageItemExtension("ui://i9ryl1xml87ee", typeof(LevelTitleNode));
			UIObjectFactory.SetPackageItemExtension(LevelUpRewardCellNode.URL, typeof(LevelUpRewardCellNode));
			UIObjectFactory.SetPackageItemExtension(LevelUpAdapterNode.URL, typeof(LevelUpAdapterNode));
			UIObjectFactory.SetPackageItemExtension(LevelUpRewardNode.URL, typeof(LevelUpRewardNode));
			UIObjectFactory.SetPackageItemExtension("ui://i9ryl1xmpvl99", typeof(LevelBarNode));
			UIObjectFactory.SetPackageItemExtension(LevelUpMainNode.URL, typeof(LevelUpMainNode));
			UIObjectFactory.SetPackageItemExtension("ui://i9ryl1xmrhqpb", typeof(LevelBarRewardNode));
			UIObjectFactory.SetPackageItemExtension("ui://i9ryl1xmtqbud", typeof(LevelRewardCellNode));
		}
	}
}
