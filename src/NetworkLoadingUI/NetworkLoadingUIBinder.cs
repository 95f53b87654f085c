/*
 * Maps the package item URL to NetworkLoadingNode before any instance is created.
 */
using FairyGUI;

namespace NetworkLoadingUI
{
	public class NetworkLoadingUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension("ui://q0j8thlf9s0s1", typeof(NetworkLoadingNode));
		}
	}
}
