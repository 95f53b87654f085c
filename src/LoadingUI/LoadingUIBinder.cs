/*
 * Registers the two LoadingUI classes for their package items; call it before creating either
 * item.
 */
using FairyGUI;

namespace LoadingUI
{
	public class LoadingUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(LoadingAdapterNode.URL, typeof(LoadingAdapterNode));
			UIObjectFactory.SetPackageItemExtension("ui://qzw832siqqb0x", typeof(LoadingNode));
		}
	}
}
