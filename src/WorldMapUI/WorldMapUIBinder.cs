/*
 * Registers each WorldMapUI item URL with FairyGUI's factory. This must happen before these items
 * are created, or the typed casts in CreateInstance and ConstructFromXML fail.
 */
using FairyGUI;

namespace WorldMapUI
{
    public class WorldMapUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(WorldMapRewardCellNode.URL, typeof(WorldMapRewardCellNode));
			// WorldMapAreaBtn is registered by literal URL rather than a URL constant.
			UIObjectFactory.SetPackageItemExtension("ui://p7z47poiizhsq", typeof(WorldMapAreaBtn));
			UIObjectFactory.SetPackageItemExtension(WorldMapGemNode.URL, typeof(WorldMapGemNode));
			UIObjectFactory.SetPackageItemExtension(WorldMapGemIconNode.URL, typeof(WorldMapGemIconNode));
			UIObjectFactory.SetPackageItemExtension(WorldMapMianNode.URL, typeof(WorldMapMianNode));
			UIObjectFactory.SetPackageItemExtension(WorldMapAlertMainNode.URL, typeof(WorldMapAlertMainNode));
			UIObjectFactory.SetPackageItemExtension(WorldMapAlertNode.URL, typeof(WorldMapAlertNode));
			UIObjectFactory.SetPackageItemExtension(WorldMapAdapterNode.URL, typeof(WorldMapAdapterNode));
			UIObjectFactory.SetPackageItemExtension(WorldMapBarNode.URL, typeof(WorldMapBarNode));
		}
	}
}
