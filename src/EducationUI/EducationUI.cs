/*
 * Wraps four components of the EducationUI package as typed FairyGUI classes. Each CreateInstance
 * asks UIPackage.CreateObject for the item by package and name and casts the result. Each
 * ConstructFromXML lets the base build the component first, then stores selected children in
 * public fields by their index in the child list, so those fields stay null until construction
 * finishes.
 */
namespace EducationUI
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class UnlockSlotMainNode : GComponent
	{
		public UnlockSlotAdapterNode adapterNode;
		public const string URL = "ui://i5c3g3ls7bsrtadj24";
	
		public UnlockSlotMainNode()
		{
		}
	
		public static UnlockSlotMainNode CreateInstance()
		{
			// The cast succeeds only if this class was registered for its URL with UIObjectFactory
			// beforehand; otherwise the package builds a plain component and the cast throws.
			return (UnlockSlotMainNode)UIPackage.CreateObject("EducationUI","UnlockSlotMainNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.adapterNode = (UnlockSlotAdapterNode)this.GetChildAt(0);
		}
	}
	
	public class UnlockSlotNode : GComponent
	{
		public UnlockGemButton unlockBtn;
		public GImage iconNode;
		public GTextField titleLabel;
		public GTextField unlocklabel;
		public const string URL = "ui://i5c3g3ls7bsrtadj23";
	
		public UnlockSlotNode()
		{
		}
	
		public static UnlockSlotNode CreateInstance()
		{
			return (UnlockSlotNode)UIPackage.CreateObject("EducationUI","UnlockSlotNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Children 0 and 1 have no field. The indices follow the child order in the package,
			// so reordering children there breaks these casts.
			this.unlockBtn = (UnlockGemButton)this.GetChildAt(2);
			this.iconNode = (GImage)this.GetChildAt(3);
			this.titleLabel = (GTextField)this.GetChildAt(4);
			this.unlocklabel = (GTextField)this.GetChildAt(5);
		}
	}
	
	public class UserExpProgressBar : GProgressBar
	{
		public GImage bg;
		public GTextField levelLabel;
		public const string URL = "ui://i5c3g3lsp98ttadixy";
	
		public UserExpProgressBar()
		{
		}
	
		public static UserExpProgressBar CreateInstance()
		{
			return (UserExpProgressBar)UIPackage.CreateObject("EducationUI","UserExpProgressBar");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.bg = (GImage)this.GetChildAt(0);
			this.levelLabel = (GTextField)this.GetChildAt(2);
		}
	}
	
	public class WorldMapIconNode : GLabel
	{
		public FreeNode2 newNode;
		public const string URL = "ui://i5c3g3lstb77tadj0h";
	
		public WorldMapIconNode()
		{
		}
	
		public static WorldMapIconNode CreateInstance()
		{
			return (WorldMapIconNode)UIPackage.CreateObject("EducationUI","WorldMapIconNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.newNode = (FreeNode2)this.GetChildAt(2);
		}
	}
}
