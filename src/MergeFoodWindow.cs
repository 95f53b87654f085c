/*
 * Popup that shows one food item by id. An optional intro animation keeps the close button hidden
 * and blocks app quit until it ends. The close button stays untouchable from OnInit until the show
 * animation finishes, and CloseBtnEvent ignores taps until then. Hiding plays outAni before
 * disposal.
 */
using DG.Tweening;

public class MergeFoodWindow : PopupWindow<MergeFoodUI.MergeFoodMainNode>
{
	#region Properties

	private BaseUISource _uiSource;
	private int _foodId;
	private bool _playAni;

	#endregion

	#region Constructors

	public MergeFoodWindow(int foodId, bool playAni = false)
	{
		_uiSource = new BaseUISource (true, "MergeFoodUI");
		AddUISource(_uiSource);

		PackageName = "MergeFoodUI";
		ResourceName = "MergeFoodMainNode";

		_foodId = foodId;
		_playAni = playAni;
	}

	#endregion

	#region Functions

	public override void Dispose()
	{
		_uiSource.RemovePackage();
		base.Dispose();
	}

	protected override void NormalShowAnimation(TweenCallback callback)
	{
		// Either path leaves the close button touchable and app quit allowed once showing ends. In
		// the animated path that happens only inside the completion callback.
		if (_playAni)
		{
			ProhibitAppQuit = true;
			mainNode.adapterNode.closeButton.visible = false;

			mainNode.adapterNode.mainNode.aniStatus.selectedIndex = 1;
			mainNode.adapterNode.mainNode.showAni.Play(delegate () {
				mainNode.adapterNode.closeButton.visible = true;
				mainNode.adapterNode.closeButton.touchable = true;
				ProhibitAppQuit = false;
				// Resets the animation controller to state 0 before the base callback runs.
				mainNode.adapterNode.mainNode.aniStatus.selectedIndex = 0;

				callback.Invoke();
			});
		}
		else
		{
			base.NormalShowAnimation(callback);
			mainNode.adapterNode.closeButton.touchable = true;
			ProhibitAppQuit = false;
		}
	}

	protected override void NormalDoHideAnimation()
	{
		mainNode.adapterNode.mainNode.outAni.Play(delegate () {
			CloseAndDispose();
		});
	}

	protected override void OnInit()
	{
		base.OnInit();
		mainNode.adapterNode.mainNode.showAni.invalidateBatchingEveryFrame = true;
		mainNode.adapterNode.mainNode.outAni.invalidateBatchingEveryFrame = true;
		// Re-enabled at the end of NormalShowAnimation, which blocks closing during the show.
		mainNode.adapterNode.closeButton.touchable = false;

		_mainNode.reload(_foodId, _playAni);
	}

	public override void CloseBtnEvent()
	{
		if (mainNode.adapterNode.closeButton.touchable == false)
		{
			return;
		}

		// Hidden before the base close so it does not show during outAni.
		mainNode.adapterNode.closeButton.visible = false;

		base.CloseBtnEvent();
	}

	#endregion
}
