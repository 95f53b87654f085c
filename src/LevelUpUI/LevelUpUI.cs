/*
 * Binds the LevelUpUI package's level bar, reward slots, reward cells and title to typed FairyGUI
 * classes. Each CreateInstance asks UIPackage.CreateObject for the named item and casts it. Each
 * ConstructFromXML calls the base to build the component before copying children by index into
 * fields. LevelBarNode exposes its progress bar and four LevelBarRewardNode slots, each of which
 * wraps a LevelUpRewardNode and a label.
 */
namespace LevelUpUI
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class LevelBarNode : GComponent
	{
		public GImage bg;
		public GProgressBar bgBar;
		public LevelBarRewardNode rewardNode1;
		public LevelBarRewardNode rewardNode2;
		public LevelBarRewardNode rewardNode3;
		public LevelBarRewardNode rewardNode4;
		public const string URL = "ui://i9ryl1xmpvl99";
	
		public LevelBarNode()
		{
		}
	
		public static LevelBarNode CreateInstance()
		{
			return (LevelBarNode)UIPackage.CreateObject("LevelUpUI","LevelBarNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.bg = (GImage)this.GetChildAt(0);
			this.bgBar = (GProgressBar)this.GetChildAt(1);
			// The four reward slots occupy children 2 to 5 in order, so rewardNode1 is child 2 and
			// rewardNode4 is child 5. Each cast succeeds only if LevelBarRewardNode's URL is
			// registered as an extension.
			this.rewardNode1 = (LevelBarRewardNode)this.GetChildAt(2);
			this.rewardNode2 = (LevelBarRewardNode)this.GetChildAt(3);
			this.rewardNode3 = (LevelBarRewardNode)this.GetChildAt(4);
			this.rewardNode4 = (LevelBarRewardNode)this.GetChildAt(5);
		}
	}
	
	public class LevelBarRewardNode : GComponent
	{
		public LevelUpRewardNode rewardNode;
		public GTextField rewardLabel;
		public const string URL = "ui://i9ryl1xmrhqpb";
	
		public LevelBarRewardNode()
		{
		}
	
		public static LevelBarRewardNode CreateInstance()
		{
			return (LevelBarRewardNode)UIPackage.CreateObject("LevelUpUI","LevelBarRewardNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.rewardNode = (LevelUpRewardNode)this.GetChildAt(0);
			this.rewardLabel = (GTextField)this.GetChildAt(1);
		}
	}
	
	public class LevelRewardCellNode : GComponent
	{
		public Controller iconStatus;
		public GImage bg;
		public GLoader iconNode;
		public GTextField countLabel;
		public GTextField titleLabel;
		public const string URL = "ui://i9ryl1xmtqbud";
	
		public LevelRewardCellNode()
		{
		}
	
		public static LevelRewardCellNode CreateInstance()
		{
			return (LevelRewardCellNode)UIPackage.CreateObject("LevelUpUI","LevelRewardCellNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// iconStatus is controller 0, read separately from the children. bg, the icon loader
			// and the two labels fill child indices 0 to 3.
			this.iconStatus = this.GetControllerAt(0);
			this.bg = (GImage)this.GetChildAt(0);
			this.iconNode = (GLoader)this.GetChildAt(1);
			this.countLabel = (GTextField)this.GetChildAt(2);
			this.titleLabel = (GTextField)this.GetChildAt(3);
		}
	}
	
	public class LevelTitleNode : GComponent
	{
		public GImage levelBg;
		public const string URL = "ui://i9ryl1xml87ee";
	
		public LevelTitleNode()
		{
		}
	
		public static LevelTitleNode CreateInstance()
		{
			return (LevelTitleNode)UIPackage.CreateObject("LevelUpUI","LevelTitleNode");
		}
	
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Only child 0 is bound.
			this.levelBg = (GImage)this.GetChildAt(0);
		}
	}
}
