/*
 * Maps each TurntableUI package item URL to its C# class in FairyGUI's factory. It must run before
 * any of these items is created. Otherwise the factory builds plain base objects, and the casts in
 * CreateInstance and ConstructFromXML throw InvalidCastException.
 */
using FairyGUI;

namespace TurntableUI
{
    public class TurntableUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(TurntableNode.URL, typeof(TurntableNode));
			UIObjectFactory.SetPackageItemExtension(TurntableObjectNode.URL, typeof(TurntableObjectNode));
			UIObjectFactory.SetPackageItemExtension(TurntableBgNode.URL, typeof(TurntableBgNode));
			UIObjectFactory.SetPackageItemExtension(TurntableItemNode.URL, typeof(TurntableItemNode));
			// TurntableCellNode and TurntableMainNode are registered here by literal URL rather
			// than a URL constant, so a changed item ID has to be edited in this string.
			UIObjectFactory.SetPackageItemExtension("ui://ghv9xgseasopb", typeof(TurntableCellNode));
			UIObjectFactory.SetPackageItemExtension(TurntableAdButton.URL, typeof(TurntableAdButton));
			UIObjectFactory.SetPackageItemExtension(TurntableAdapterNode.URL, typeof(TurntableAdapterNode));
			UIObjectFactory.SetPackageItemExtension("ui://ghv9xgseqqb015", typeof(TurntableMainNode));
			UIObjectFactory.SetPackageItemExtension(BigRewardNode.URL, typeof(BigRewardNode));
			UIObjectFactory.SetPackageItemExtension(TurntableBigRewardNode.URL, typeof(TurntableBigRewardNode));
			UIObjectFactory.SetPackageItemExtension(BigRewardBarNode.URL, typeof(BigRewardBarNode));
		}
	}
}
