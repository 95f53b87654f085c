namespace TestUI
{
	using FairyGUI;


	/// <summary>
	/// The test tool: its buttons run the game's test hooks (a gourmet soon, a free gem gift soon,
	/// ten minutes of speed-up, every guide completed).
	/// </summary>
	public partial class TestNode : GComponent
	{
		private const double SpeedupTime = 600;

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			closeButton.onClick.Add(closeEvent);
			gourmetBtn.onClick.Add(() => EducationUI.EducationNode.Instance.mainData.testGourmet());
			freeGemGiftBtn.onClick.Add(() => EducationUI.EducationNode.Instance.mainData.testFreeGemGift());
			speedupBtn.onClick.Add(() => EducationUI.EducationNode.Instance.mainData.testAddSpeedup(SpeedupTime));
			guideBtn.onClick.Add(() => DataHandler<GuideDataHandler>.Instance.TestCompleteAllGuide());
		}

		/// <summary>
		/// TestNode has no adapterNode, so it closes its window itself.
		/// </summary>
		private void closeEvent()
		{
			GObject obj = parent;
			while (obj != null && !(obj is Window))
			{
				obj = obj.parent;
			}
			if (obj != null)
			{
				((Window)obj).Hide();
			}
		}
	}
}
