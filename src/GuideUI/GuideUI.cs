/*
 * Binds the GuideUI package's components to typed FairyGUI classes. GuideUIBinder.BindAll
 * registers each URL so that UIPackage.CreateObject, used by each CreateInstance, returns the
 * subclass. Each override of ConstructFromXML calls the base to build the component, then copies
 * children, controllers and transitions by index into public fields. GesturesMainNode contains a
 * GesturesEffectNode child, so that type's registration must come before the main node is created.
 */
namespace GuideUI
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class GesturesEffectNode : GComponent
	{
		public Controller aniStatus;
		public GImage iconNode;
		public Transition ani;
		public const string URL = "ui://8zd6mgzzc30cs";
	
		public GesturesEffectNode()
		{
		}
	
		public static GesturesEffectNode CreateInstance()
		{
			return (GesturesEffectNode)UIPackage.CreateObject("GuideUI","GesturesEffectNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.aniStatus = this.GetControllerAt(0);
			this.iconNode = (GImage)this.GetChildAt(0);
			// ani is transition 0 and aniStatus is controller 0. Both lists are indexed apart from
			// the children.
			this.ani = this.GetTransitionAt(0);
		}
	}
	
	public class GesturesMainNode : GComponent
	{
		public Controller aniStatus;
		public GesturesEffectNode effectNode;
		public GImage gestureIcon;
		public Transition ani;
		public const string URL = "ui://8zd6mgzzqu4x4";
	
		public GesturesMainNode()
		{
		}
	
		public static GesturesMainNode CreateInstance()
		{
			return (GesturesMainNode)UIPackage.CreateObject("GuideUI","GesturesMainNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.aniStatus = this.GetControllerAt(0);
			// Child 0 stays unbound. Child 1 must be a GesturesEffectNode, which it is only if
			// that URL was registered before this node was built.
			this.effectNode = (GesturesEffectNode)this.GetChildAt(1);
			this.gestureIcon = (GImage)this.GetChildAt(2);
			this.ani = this.GetTransitionAt(0);
		}
	}
	
	public class GuideBgMaskNode : GComponent
	{
		public GGraph bg;
		public GGraph window;
		public const string URL = "ui://8zd6mgzzkp1zq";
	
		public GuideBgMaskNode()
		{
		}
	
		public static GuideBgMaskNode CreateInstance()
		{
			return (GuideBgMaskNode)UIPackage.CreateObject("GuideUI","GuideBgMaskNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// bg and window are both GGraph children and differ only by index: 0 is bg and 1 is
			// window.
			this.bg = (GGraph)this.GetChildAt(0);
			this.window = (GGraph)this.GetChildAt(1);
		}
	}
	
	public class GuideBlockMaskNode : GComponent
	{
		public GGraph bg;
		public const string URL = "ui://8zd6mgzzkp1zp";
	
		public GuideBlockMaskNode()
		{
		}
	
		public static GuideBlockMaskNode CreateInstance()
		{
			return (GuideBlockMaskNode)UIPackage.CreateObject("GuideUI","GuideBlockMaskNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.bg = (GGraph)this.GetChildAt(0);
		}
	}
	
	public class GuideCircleMaskNode : GComponent
	{
		public GGraph bg;
		public GGraph window;
		public const string URL = "ui://8zd6mgzze8olo";
	
		public GuideCircleMaskNode()
		{
		}
	
		public static GuideCircleMaskNode CreateInstance()
		{
			return (GuideCircleMaskNode)UIPackage.CreateObject("GuideUI","GuideCircleMaskNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.bg = (GGraph)this.GetChildAt(0);
			this.window = (GGraph)this.GetChildAt(1);
		}
	}
	
	public class GuideMaskNode : GComponent
	{
		public GGraph window;
		public const string URL = "ui://8zd6mgzzqu4x1";
	
		public GuideMaskNode()
		{
		}
	
		public static GuideMaskNode CreateInstance()
		{
			return (GuideMaskNode)UIPackage.CreateObject("GuideUI","GuideMaskNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Only child 4 is bound. Children 0 to 3 have no field, and any change in their count
			// shifts this index and breaks the cast.
			this.window = (GGraph)this.GetChildAt(4);
		}
	}
	
	public class GuideTouchNode : GButton
	{
		public GGraph window;
		public const string URL = "ui://8zd6mgzzqu4x6";
	
		public GuideTouchNode()
		{
		}
	
		public static GuideTouchNode CreateInstance()
		{
			return (GuideTouchNode)UIPackage.CreateObject("GuideUI","GuideTouchNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// This uses the same child index as GuideMaskNode, but the class derives from GButton,
			// so the component also gets button behaviour from its base.
			this.window = (GGraph)this.GetChildAt(4);
		}
	}
	
	public class GuideUIBinder
	{
		public GuideUIBinder()
		{
		}
	
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(GesturesEffectNode.URL, typeof(GesturesEffectNode));
			UIObjectFactory.SetPackageItemExtension(GuideCircleMaskNode.URL, typeof(GuideCircleMaskNode));
			// NpcDialogNode, GuideGesturesNode and GuideNodeLayer are registered by literal URL
			// strings rather than a URL constant. Each string must match its package item exactly,
			// or items of that URL are not built as that type.
			UIObjectFactory.SetPackageItemExtension("ui://8zd6mgzzjzdjw", typeof(NpcDialogNode));
			UIObjectFactory.SetPackageItemExtension(GuideBlockMaskNode.URL, typeof(GuideBlockMaskNode));
			UIObjectFactory.SetPackageItemExtension(GuideBgMaskNode.URL, typeof(GuideBgMaskNode));
			UIObjectFactory.SetPackageItemExtension("ui://8zd6mgzzqu4x0", typeof(GuideGesturesNode));
			UIObjectFactory.SetPackageItemExtension(GuideMaskNode.URL, typeof(GuideMaskNode));
			UIObjectFactory.SetPackageItemExtension(GesturesMainNode.URL, typeof(GesturesMainNode));
			UIObjectFactory.SetPackageItemExtension("ui://8zd6mgzzqu4x5", typeof(GuideNodeLayer));
			UIObjectFactory.SetPackageItemExtension(GuideTouchNode.URL, typeof(GuideTouchNode));
			UIObjectFactory.SetPackageItemExtension(NPCTextNode.URL, typeof(NPCTextNode));
		}
	}
	
	public class NPCTextNode : GComponent
	{
		public Controller status;
		public GImage bg;
		public GRichTextField npcLabel;
		public GTextField tipsLabel;
		public GImage inputBg;
		public GTextInput inputLabel;
		public GRichTextField inputNpcLabel;
		public const string URL = "ui://8zd6mgzzxe2qx";
	
		public NPCTextNode()
		{
		}
	
		public static NPCTextNode CreateInstance()
		{
			return (NPCTextNode)UIPackage.CreateObject("GuideUI","NPCTextNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.status = this.GetControllerAt(0);
			this.bg = (GImage)this.GetChildAt(0);
			// npcLabel at child 1 and inputNpcLabel at child 5 share the GRichTextField type.
			// Swapping them in the package would not fail either cast but would silently swap the
			// two fields.
			this.npcLabel = (GRichTextField)this.GetChildAt(1);
			this.tipsLabel = (GTextField)this.GetChildAt(2);
			this.inputBg = (GImage)this.GetChildAt(3);
			this.inputLabel = (GTextInput)this.GetChildAt(4);
			this.inputNpcLabel = (GRichTextField)this.GetChildAt(5);
		}
	}
}
