/*
 * Is the button for one world-map area, bound to a FairyGUI package component. ConstructFromXML
 * binds controllers and children by index, and CreateInstance builds the component from the
 * "WorldMapUI" package. reloadView stores the area and education data and picks the status page in
 * priority order: complete with unclaimed reward, complete and claimed, current, next after
 * current, and otherwise nothing.
 */
namespace WorldMapUI {
using FairyGUI;
using FairyGUI.Utils;

public class WorldMapAreaBtn : GButton {
	public AreaData areaData;
	private EducationData _educationData;
	public Controller status;
	public Controller areaStatus;
	public GLoader bg;
	public GLoader maskBg;
	public GLoader gemMaskBg;
	public GTextField titleLabel;
	public GTextField lockLabel;
	public WorldMapGemNode gemNode;
	public GTextField getTitleLabel;
	public GImage affectIcon;
	public GImage lockIcon;
	public WorldMapBarNode barNode;

	public const string URL = "ui://p7z47poiizhsq";

	public WorldMapAreaBtn() {
	}

	public override void ConstructFromResource() {
		base.ConstructFromResource();
	}
	
	public void reloadView(AreaData areaData, EducationData educationData) {
		this.areaData = areaData;
		this._educationData = educationData;

		// The areaStatus page names are area ids as strings, so each area id needs a matching
		// page.
		areaStatus.selectedPage = areaData.id.ToString();

		this.titleLabel.text = Common.LocalizedStringForKey(areaData.config.name);
		this.lockLabel.text = this.titleLabel.text;

		// Because the completion checks come first, a completed current area shows "gem" or
		// "normal" rather than its progress bar.
		bool isCurrent = this._educationData.currentAreaData.id == this.areaData.id;

		//有礼物是完成
		if (this.areaData.complete && !this.areaData.claimReward) {
			status.selectedPage = "gem";
			this.gemNode.gemLabel.text = string.Format("+{0}",this.areaData.config.gemCount);
		}
		//完成没礼物
		else if (areaData.complete && areaData.claimReward) {
			status.selectedPage = "normal";
		}
		//当前
		else if (isCurrent) {
			status.selectedPage = "unlock";
			this.barNode.value = areaData.progess;
			int stage = EducationUI.EducationNode.Instance.mainData.stageData.stage;
			AreaData currentAreaData = EducationUI.EducationNode.Instance.mainData.currentAreaData;
			// The stage and maximum come from EducationNode.Instance.mainData, not from the
			// educationData argument; stage 2 of 10 shows "2/10".
			this.barNode.titleLabel.text = string.Format("{0}/{1}",stage, currentAreaData.config.maxStage);
		}
		//最新的锁
		else if (this._educationData.currentAreaData.id + 1 == this.areaData.id) {
			status.selectedPage = "lock";
		}
		else {
			status.selectedPage = "nothing";
		}
	}

	public static WorldMapAreaBtn CreateInstance() {
		return (WorldMapAreaBtn)UIPackage.CreateObject("WorldMapUI", "WorldMapAreaBtn");
	}

	public override void ConstructFromXML(XML xml) {
		base.ConstructFromXML(xml);

		// These indices must follow the component's order; if it is reordered, fields bind to the
		// wrong objects or the casts throw InvalidCastException.
		this.status = GetControllerAt(0);
		this.areaStatus = GetControllerAt(1);
		this.bg = (GLoader)GetChildAt(0);
		this.maskBg = (GLoader)GetChildAt(1);
		this.gemMaskBg = (GLoader)GetChildAt(2);
		this.titleLabel = (GTextField)GetChildAt(3);
		this.lockLabel = (GTextField)GetChildAt(4);
		this.gemNode = (WorldMapGemNode)GetChildAt(5);
		this.getTitleLabel = (GTextField)GetChildAt(6);
		this.affectIcon = (GImage)GetChildAt(7);
		this.lockIcon = (GImage)GetChildAt(8);
		this.barNode = (WorldMapBarNode)GetChildAt(9);
	}
}
}
