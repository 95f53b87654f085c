/*
 * Drives the education world-map button. UpdateView reads the stage, the area's maxStage and
 * hasClaimAreaReward from EducationNode.Instance.mainData. It writes a stage/max title and shows
 * the new marker with its looping transition only when that call returns true.
 */
namespace EducationUI
{
	public class WorldMapBtn : FairyGUI.GButton
	{
		public WorldMapIconNode iconNode;
		public FairyGUI.Transition ani;

		public const string URL = "ui://i5c3g3lspx38tadj0e";

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			this.awake();
		}

		public override void Dispose()
		{
			this.onGObjectDestroy();
			base.Dispose();
		}

		private void awake()
		{
		}

		private void onGObjectDestroy()
		{
		}
		public void UpdateView()
		{
			int stage = EducationNode.Instance.mainData.stageData.stage;
			var areaData = EducationNode.Instance.mainData.currentAreaData;
			bool hasReward = EducationNode.Instance.mainData.hasClaimAreaReward();
			// Stage 3 with maxStage 10 gives the title "3/10".
			this.iconNode.title = string.Format("{0}/{1}", stage, areaData.config.maxStage);
			// Resetting first means a button without a reward stops animating.
			this.ani.Stop();
			this.iconNode.newNode.visible = false;
			if (hasReward == true)
			{
				this.iconNode.newNode.visible = true;
				// In FairyGUI a times value of -1 repeats the transition until the next Stop.
				this.ani.Play(-1, 0, null);
			}
		}
		public static WorldMapBtn CreateInstance()
		{
			return (WorldMapBtn)FairyGUI.UIPackage.CreateObject("EducationUI", "WorldMapBtn");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.iconNode = (WorldMapIconNode)this.GetChildAt(0);
			this.ani = this.GetTransitionAt(0);
		}
	}
}
