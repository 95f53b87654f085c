/*
 * Registers CloseButton and TapButton against their URLs, so ButtonUI package items are created as
 * these classes.
 */
using FairyGUI;

namespace ButtonUI
{
	public partial class ButtonUIBinder
	{		
		/// <summary>
		/// 绑定视图
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(CloseButton.URL, typeof(CloseButton));
			UIObjectFactory.SetPackageItemExtension(TapButton.URL, typeof(TapButton));
		}
	}
}
