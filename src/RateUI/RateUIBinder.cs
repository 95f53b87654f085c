/*
 * Maps the four RateUI items to their classes; RateAdapterNode and RateNode cast nested children
 * to these types, so BindAll goes first.
 */
using FairyGUI;

namespace RateUI
{
	public class RateUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(RateUIOrangeButton.URL, typeof(RateUIOrangeButton));
			UIObjectFactory.SetPackageItemExtension(RateAdapterNode.URL, typeof(RateAdapterNode));
			UIObjectFactory.SetPackageItemExtension(RateNode.URL, typeof(RateNode));
			UIObjectFactory.SetPackageItemExtension(RateMainNode.URL, typeof(RateMainNode));
		}
	}
}
