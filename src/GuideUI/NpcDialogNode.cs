using FairyGUI;

namespace GuideUI
{
	/// <summary>
	/// The guide's speaking cook with its text box.
	/// </summary>
	public partial class NpcDialogNode : GComponent
	{
		/// <summary>
		/// Back to the plain speech box with no text, fully shown.
		/// </summary>
		public void ResetView()
		{
			showInAni.Stop();
			showOutAni.Stop();
			alpha = 1f;
			npcTextNode.status.selectedIndex = 0;
			npcTextNode.npcLabel.text = string.Empty;
			npcTextNode.inputNpcLabel.text = string.Empty;
			npcTextNode.npcLabel.visible = true;
			npcTextNode.inputNpcLabel.visible = false;
		}

		public void PlayShowInAni(FairyGUI.PlayCompleteCallback onComplete)
		{
			showInAni.Play(onComplete);
		}

		public void PlayShowOutAni(FairyGUI.PlayCompleteCallback onComplete)
		{
			showOutAni.Play(onComplete);
		}
	}
}
