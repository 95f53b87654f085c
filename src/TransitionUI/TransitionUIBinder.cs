/*
 * Registers TransitionAdapterNode and TransitionNode with FairyGUI's object factory, so package
 * items at these two URLs are created as those classes.
 */
using FairyGUI;

namespace TransitionUI
{
    public class TransitionUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension("ui://bioigd0snyer0", typeof(TransitionAdapterNode));
			UIObjectFactory.SetPackageItemExtension("ui://bioigd0sqqb02", typeof(TransitionNode));
		}
	}
}
