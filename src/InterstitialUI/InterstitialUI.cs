/*
 * Binds the InterstitialUI package's components to typed FairyGUI classes.
 * InterstitialUIBinder.BindAll maps each URL constant to its class. Every CreateInstance then asks
 * UIPackage.CreateObject for the named item and casts it, and every ConstructFromXML calls the
 * base first and then copies children, controllers and the transition by index into fields. The
 * components nest as InterstitialMainNode, then InterstitialAdapterNode, then InterstitialNode,
 * whose money and auto-attack children each wrap a small icon component. All nested types must
 * therefore be registered before the top node is created.
 */
namespace InterstitialUI
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class AutoAttackIconNode : GComponent
	{
		public GImage iconNode;
		public const string URL = "ui://68qdzcxgh2b1j";
	
		public AutoAttackIconNode()
		{
		}
	
		public static AutoAttackIconNode CreateInstance()
		{
			return (AutoAttackIconNode)UIPackage.CreateObject("InterstitialUI","AutoAttackIconNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Only child 0 is bound. AutoAttackIconNode and MoneyIconNode have the same shape and
			// differ only in their URL and item name.
			this.iconNode = (GImage)this.GetChildAt(0);
		}
	}
	
	public class AutoAttackNode : GComponent
	{
		public AutoAttackIconNode iconNode;
		public GTextField titleLabel;
		public const string URL = "ui://68qdzcxgfy0rg";
	
		public AutoAttackNode()
		{
		}
	
		public static AutoAttackNode CreateInstance()
		{
			return (AutoAttackNode)UIPackage.CreateObject("InterstitialUI","AutoAttackNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Child 0 is cast to AutoAttackIconNode, a registered subclass rather than a plain
			// GImage, so AutoAttackIconNode.URL must be bound first.
			this.iconNode = (AutoAttackIconNode)this.GetChildAt(0);
			this.titleLabel = (GTextField)this.GetChildAt(1);
		}
	}
	
	public class GoldPlateNode : GComponent
	{
		public GImage iconNode;
		public GTextField countLabel;
		public const string URL = "ui://68qdzcxgtxbt9";
	
		public GoldPlateNode()
		{
		}
	
		public static GoldPlateNode CreateInstance()
		{
			return (GoldPlateNode)UIPackage.CreateObject("InterstitialUI","GoldPlateNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Child 0 is left unbound, so the icon is child 1 and the count label is child 2.
			// SpeedUpNode uses the same layout.
			this.iconNode = (GImage)this.GetChildAt(1);
			this.countLabel = (GTextField)this.GetChildAt(2);
		}
	}
	
	public class InterstitialAdapterNode : GComponent
	{
		public InterstitialNode mainNode;
		public const string URL = "ui://68qdzcxgtxbtc";
	
		public InterstitialAdapterNode()
		{
		}
	
		public static InterstitialAdapterNode CreateInstance()
		{
			return (InterstitialAdapterNode)UIPackage.CreateObject("InterstitialUI","InterstitialAdapterNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Child 0 must be built as InterstitialNode, which depends on that URL having been
			// registered.
			this.mainNode = (InterstitialNode)this.GetChildAt(0);
		}
	}
	
	public class InterstitialMainNode : GComponent
	{
		public InterstitialAdapterNode adapterNode;
		public const string URL = "ui://68qdzcxgqqb0m";
	
		public InterstitialMainNode()
		{
		}
	
		public static InterstitialMainNode CreateInstance()
		{
			return (InterstitialMainNode)UIPackage.CreateObject("InterstitialUI","InterstitialMainNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.adapterNode = (InterstitialAdapterNode)this.GetChildAt(0);
		}
	}
	
	public class InterstitialNode : GComponent
	{
		public Controller status;
		public Controller aniStatus;
		public GImage bg;
		public GoldPlateNode goldPlateNode;
		public MoneyNode moneyNode;
		public AutoAttackNode autoAttackNode;
		public SpeedUpNode speedUpNode;
		public Transition showAni;
		public const string URL = "ui://68qdzcxgtxbt4";
	
		public InterstitialNode()
		{
		}
	
		public static InterstitialNode CreateInstance()
		{
			return (InterstitialNode)UIPackage.CreateObject("InterstitialUI","InterstitialNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// The two controllers, status at 0 and aniStatus at 1, are read apart from the
			// children. Their indices follow their order in the package.
			this.status = this.GetControllerAt(0);
			this.aniStatus = this.GetControllerAt(1);
			this.bg = (GImage)this.GetChildAt(0);
			// Children 1 to 4 are cast to four different package classes, and each needs its own
			// registration in BindAll.
			this.goldPlateNode = (GoldPlateNode)this.GetChildAt(1);
			this.moneyNode = (MoneyNode)this.GetChildAt(2);
			this.autoAttackNode = (AutoAttackNode)this.GetChildAt(3);
			this.speedUpNode = (SpeedUpNode)this.GetChildAt(4);
			// showAni is transition 0. Transitions are counted separately from children and
			// controllers.
			this.showAni = this.GetTransitionAt(0);
		}
	}
	
	public class InterstitialUIBinder
	{
		public InterstitialUIBinder()
		{
		}
	
		public static void BindAll()
		{
			// These calls only record mappings, so their relative order is irrelevant. BindAll
			// must complete before any of these items is created.
			UIObjectFactory.SetPackageItemExtension(AutoAttackNode.URL, typeof(AutoAttackNode));
			UIObjectFactory.SetPackageItemExtension(AutoAttackIconNode.URL, typeof(AutoAttackIconNode));
			UIObjectFactory.SetPackageItemExtension(MoneyIconNode.URL, typeof(MoneyIconNode));
			UIObjectFactory.SetPackageItemExtension(InterstitialMainNode.URL, typeof(InterstitialMainNode));
			UIObjectFactory.SetPackageItemExtension(InterstitialNode.URL, typeof(InterstitialNode));
			UIObjectFactory.SetPackageItemExtension(GoldPlateNode.URL, typeof(GoldPlateNode));
			UIObjectFactory.SetPackageItemExtension(MoneyNode.URL, typeof(MoneyNode));
			UIObjectFactory.SetPackageItemExtension(SpeedUpNode.URL, typeof(SpeedUpNode));
			UIObjectFactory.SetPackageItemExtension(InterstitialAdapterNode.URL, typeof(InterstitialAdapterNode));
		}
	}
	
	public class MoneyIconNode : GComponent
	{
		public GImage iconNode;
		public const string URL = "ui://68qdzcxgh2b1k";
	
		public MoneyIconNode()
		{
		}
	
		public static MoneyIconNode CreateInstance()
		{
			// The item name passed here and the URL constant must denote the same package item for
			// the registered type to apply and the cast to succeed.
			return (MoneyIconNode)UIPackage.CreateObject("InterstitialUI","MoneyIconNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.iconNode = (GImage)this.GetChildAt(0);
		}
	}
	
	public class MoneyNode : GComponent
	{
		public MoneyIconNode iconNode;
		public GTextField titleLabel;
		public const string URL = "ui://68qdzcxgtxbta";
	
		public MoneyNode()
		{
		}
	
		public static MoneyNode CreateInstance()
		{
			return (MoneyNode)UIPackage.CreateObject("InterstitialUI","MoneyNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.iconNode = (MoneyIconNode)this.GetChildAt(0);
			this.titleLabel = (GTextField)this.GetChildAt(1);
		}
	}
	
	public class SpeedUpNode : GComponent
	{
		public GImage iconNode;
		public GTextField countLabel;
		public const string URL = "ui://68qdzcxgtxbtb";
	
		public SpeedUpNode()
		{
		}
	
		public static SpeedUpNode CreateInstance()
		{
			return (SpeedUpNode)UIPackage.CreateObject("InterstitialUI","SpeedUpNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.iconNode = (GImage)this.GetChildAt(1);
			this.countLabel = (GTextField)this.GetChildAt(2);
		}
	}
}
