using FairyGUI;

/// <summary>
/// A popup window as PopupManager sees it: the windows on its stack, whatever their main node type.
/// </summary>
public interface IPopupWindow
{
	/// <summary>
	/// The window's main node; callers cast it to the node type they expect.
	/// </summary>
	GComponent MainNode { get; }

	/// <summary>
	/// True once the show animation has ended, until the window leaves the stage.
	/// </summary>
	bool OnShowWindow { get; }

	string PackageName { get; }

	string ResourceName { get; }

	void CloseBtnEvent();

	/// <summary>
	/// Hides the window at once, without its hide animation, and disposes it.
	/// </summary>
	void CloseAndDispose();

	/// <summary>
	/// Dims the modal layer as this window wants it.
	/// </summary>
	void ApplyBackgroundAlpha();
}
