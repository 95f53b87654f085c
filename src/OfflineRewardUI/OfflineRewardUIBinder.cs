/*
 * Registers all six OfflineRewardUI classes by their URL constants; OfflineRewardNode casts
 * children 4 to 6 to three of them, so BindAll must run before any panel is created.
 */
using FairyGUI;

namespace OfflineRewardUI
{
	public class OfflineRewardUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(OfflineRewardVipNode.URL, typeof(OfflineRewardVipNode));
			UIObjectFactory.SetPackageItemExtension(OfflineRewardMainNode.URL, typeof(OfflineRewardMainNode));
			UIObjectFactory.SetPackageItemExtension(OfflineRewardAdapterNode.URL, typeof(OfflineRewardAdapterNode));
			UIObjectFactory.SetPackageItemExtension(OfflineRewardDoubleUpButton.URL, typeof(OfflineRewardDoubleUpButton));
			UIObjectFactory.SetPackageItemExtension(OfflineRewardNode.URL, typeof(OfflineRewardNode));
			UIObjectFactory.SetPackageItemExtension(OfflineRewardTripleUPButton.URL, typeof(OfflineRewardTripleUPButton));
		}
	}
}
