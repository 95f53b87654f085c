/*
 * Maps each MissionUI item to its class, so that CreateObject and nested children build the
 * subclasses whose ConstructFromXML caches fields. MissionNode and TotalMissionNode cast nested
 * children to these types, so BindAll must run before either is created.
 */
using FairyGUI;

namespace MissionUI
{
	public class MissionUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(MissionNode.URL, typeof(MissionNode));
			UIObjectFactory.SetPackageItemExtension(MissionMainNode.URL, typeof(MissionMainNode));
			UIObjectFactory.SetPackageItemExtension(MissionAdapterNode.URL, typeof(MissionAdapterNode));
			UIObjectFactory.SetPackageItemExtension(MissionRewardNode.URL, typeof(MissionRewardNode));
			UIObjectFactory.SetPackageItemExtension(MissionBarNode.URL, typeof(MissionBarNode));
			UIObjectFactory.SetPackageItemExtension(MissionBtn.URL, typeof(MissionBtn));
			// MissionCellNode is mapped by literal URL.
			UIObjectFactory.SetPackageItemExtension("ui://9n0owf62okj5k", typeof(MissionCellNode));
			UIObjectFactory.SetPackageItemExtension(TotalMissionNode.URL, typeof(TotalMissionNode));
			UIObjectFactory.SetPackageItemExtension(ResetTimeNode.URL, typeof(ResetTimeNode));
		}
	}
}
