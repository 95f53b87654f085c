/*
 * Binds the GastronomeInfoUI package's components to typed FairyGUI classes and registers them.
 * GastronomeInfoUIBinder.BindAll maps each class's URL constant to its type, so
 * UIPackage.CreateObject, called by every CreateInstance, builds that subclass and runs its
 * ConstructFromXML. Those overrides call the base first, which builds children, controllers and
 * transitions, and then fetch them by index into public fields. The components nest as
 * GastronomeMainNode, then GastronomeAdapterNode, then GastronomeNode, and the last holds the
 * reward node, the ad and gem buttons and the icon node. BindAll must therefore run before any of
 * them is created, or the nested casts fail.
 */
namespace GastronomeInfoUI
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class GastronomeAdapterNode : GComponent
	{
		public GastronomeNode mainNode;
		public GButton closeButton;
		public Transition closeBtnShowAni;
		public const string URL = "ui://53tvk1qql6xw1";
	
		public GastronomeAdapterNode()
		{
		}
	
		public static GastronomeAdapterNode CreateInstance()
		{
			return (GastronomeAdapterNode)UIPackage.CreateObject("GastronomeInfoUI","GastronomeAdapterNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Index 0 must already be a GastronomeNode instance, which holds only if
			// GastronomeNode's URL was registered before this component was built.
			this.mainNode = (GastronomeNode)this.GetChildAt(0);
			this.closeButton = (GButton)this.GetChildAt(1);
			// This is transition 0 of this component. Its index follows the package's transition
			// list, not the child list.
			this.closeBtnShowAni = this.GetTransitionAt(0);
		}
	}
	
	public class GastronomeAdButton : GButton
	{
		public Controller showAdStatus;
		public GLoader bg;
		public GTextField title1;
		public const string URL = "ui://53tvk1qqts6iz";
	
		public GastronomeAdButton()
		{
		}
	
		public static GastronomeAdButton CreateInstance()
		{
			return (GastronomeAdButton)UIPackage.CreateObject("GastronomeInfoUI","GastronomeAdButton");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Controllers are indexed separately from children, so controller 0 and child 0 are
			// unrelated objects.
			this.showAdStatus = this.GetControllerAt(0);
			this.bg = (GLoader)this.GetChildAt(0);
			// Child 1 has no field; only children 0 and 2 are exposed.
			this.title1 = (GTextField)this.GetChildAt(2);
		}
	}
	
	public class GastronomeGemButton : GButton
	{
		public Controller countColorStatus;
		public GImage bg;
		public GGroup countGroup;
		public GTextField titleLabel;
		public const string URL = "ui://53tvk1qqts6iy";
	
		public GastronomeGemButton()
		{
		}
	
		public static GastronomeGemButton CreateInstance()
		{
			return (GastronomeGemButton)UIPackage.CreateObject("GastronomeInfoUI","GastronomeGemButton");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.countColorStatus = this.GetControllerAt(0);
			this.bg = (GImage)this.GetChildAt(0);
			// A GGroup counts as a child in the list, so it takes index 3, between the unbound
			// children 1 and 2 and the label at 4.
			this.countGroup = (GGroup)this.GetChildAt(3);
			this.titleLabel = (GTextField)this.GetChildAt(4);
		}
	}
	
	public class GastronomeIconNode : GComponent
	{
		public Controller status;
		public GImage bg;
		public GLoader iconNode;
		public const string URL = "ui://53tvk1qq7bsr1j";
	
		public GastronomeIconNode()
		{
		}
	
		public static GastronomeIconNode CreateInstance()
		{
			return (GastronomeIconNode)UIPackage.CreateObject("GastronomeInfoUI","GastronomeIconNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.status = this.GetControllerAt(0);
			this.bg = (GImage)this.GetChildAt(0);
			this.iconNode = (GLoader)this.GetChildAt(1);
		}
	}
	
	public class GastronomeInfoUIBinder
	{
		public GastronomeInfoUIBinder()
		{
		}
	
		public static void BindAll()
		{
			// Each call only records a URL-to-type mapping, so their order among themselves does
			// not matter. All of them must finish before any of these items is created, since the
			// child casts in each ConstructFromXML rely on the nested items' mappings.
			UIObjectFactory.SetPackageItemExtension(GastronomeIconNode.URL, typeof(GastronomeIconNode));
			UIObjectFactory.SetPackageItemExtension(GastronomeRewardNode.URL, typeof(GastronomeRewardNode));
			UIObjectFactory.SetPackageItemExtension(GastronomeAdapterNode.URL, typeof(GastronomeAdapterNode));
			UIObjectFactory.SetPackageItemExtension(GastronomeNode.URL, typeof(GastronomeNode));
			UIObjectFactory.SetPackageItemExtension(GastronomeMainNode.URL, typeof(GastronomeMainNode));
			UIObjectFactory.SetPackageItemExtension(GastronomeGemButton.URL, typeof(GastronomeGemButton));
			UIObjectFactory.SetPackageItemExtension(GastronomeAdButton.URL, typeof(GastronomeAdButton));
		}
	}
	
	public class GastronomeMainNode : GComponent
	{
		public GastronomeAdapterNode adapterNode;
		public const string URL = "ui://53tvk1qqqqb014";
	
		public GastronomeMainNode()
		{
		}
	
		public static GastronomeMainNode CreateInstance()
		{
			return (GastronomeMainNode)UIPackage.CreateObject("GastronomeInfoUI","GastronomeMainNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.adapterNode = (GastronomeAdapterNode)this.GetChildAt(0);
		}
	}
	
	public class GastronomeNode : GComponent
	{
		public Controller status;
		public GImage bg1;
		public GTextField titleLabel;
		public GTextField descLabel;
		public GastronomeRewardNode rewardIconNode;
		public GastronomeAdButton adsBtn;
		public GastronomeGemButton getBtn;
		public GastronomeIconNode iconNode;
		public const string URL = "ui://53tvk1qqpvl93";
	
		public GastronomeNode()
		{
		}
	
		public static GastronomeNode CreateInstance()
		{
			return (GastronomeNode)UIPackage.CreateObject("GastronomeInfoUI","GastronomeNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.status = this.GetControllerAt(0);
			// Child 0 is skipped, so bg1 is the second child. Children 4 to 7 are cast to this
			// package's own classes, and each of those casts needs that class's URL registered.
			this.bg1 = (GImage)this.GetChildAt(1);
			this.titleLabel = (GTextField)this.GetChildAt(2);
			this.descLabel = (GTextField)this.GetChildAt(3);
			this.rewardIconNode = (GastronomeRewardNode)this.GetChildAt(4);
			this.adsBtn = (GastronomeAdButton)this.GetChildAt(5);
			this.getBtn = (GastronomeGemButton)this.GetChildAt(6);
			this.iconNode = (GastronomeIconNode)this.GetChildAt(7);
		}
	}
	
	public class GastronomeRewardNode : GComponent
	{
		public Controller iconStatus;
		public Controller CornerStatus;
		public GLoader iconNode;
		public GTextField title;
		public GImage markBg;
		public GTextField countLabel;
		public GTextField gemCountLabel;
		public const string URL = "ui://53tvk1qqi5aoq";
	
		public GastronomeRewardNode()
		{
		}
	
		public static GastronomeRewardNode CreateInstance()
		{
			return (GastronomeRewardNode)UIPackage.CreateObject("GastronomeInfoUI","GastronomeRewardNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.iconStatus = this.GetControllerAt(0);
			// There are two controllers, at indices 0 and 1. Swapping their order in the package
			// would swap what iconStatus and CornerStatus refer to without any cast failing.
			this.CornerStatus = this.GetControllerAt(1);
			this.iconNode = (GLoader)this.GetChildAt(0);
			this.title = (GTextField)this.GetChildAt(1);
			this.markBg = (GImage)this.GetChildAt(2);
			this.countLabel = (GTextField)this.GetChildAt(3);
			this.gemCountLabel = (GTextField)this.GetChildAt(4);
		}
	}
}
