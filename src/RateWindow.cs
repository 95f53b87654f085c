using FairyGUI;
using RateUI;
using UnityEngine;

/// <summary>
/// The rate-us prompt (queued by EducationNode.checkPopupRate as PopupNodeOption.RateShow). A star
/// picks the rating; the rate button opens the game's store page, to rate it there, and closes the
/// prompt, as the close button does.
/// </summary>
public class RateWindow : PopupWindow<RateMainNode>
{
	private BaseUISource _uiSource;
	private int _stars;

	public RateWindow()
	{
		_uiSource = new BaseUISource(true, "RateUI");
		AddUISource(_uiSource);
		PackageName = "RateUI";
		ResourceName = "RateMainNode";
		windowAniType = WindowAniType.Normal;
	}

	public override void Dispose()
	{
		_uiSource.RemovePackage();
		base.Dispose();
	}

	protected override void OnInit()
	{
		base.OnInit();

		RateNode node = mainNode.adapterNode.mainNode;
		GButton[] stars = { node.star1, node.star2, node.star3, node.star4, node.star5 };
		for (int i = 0; i < stars.Length; i++)
		{
			int count = i + 1;
			stars[i].onClick.Add(() => selectStars(count));
		}
		node.titleLabel.text = Common.LocalizedStringForKey("Rate Us");
		node.rateBtn.onClick.Add(rateEvent);
		selectStars(5);
	}

	private void selectStars(int count)
	{
		_stars = count;
		RateNode node = mainNode.adapterNode.mainNode;
		GButton[] stars = { node.star1, node.star2, node.star3, node.star4, node.star5 };
		for (int i = 0; i < stars.Length; i++)
		{
			stars[i].selected = i < count;
		}
	}

	private void rateEvent()
	{
		Debug.Log("RateWindow rated " + _stars + " stars");
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
		CloseBtnEvent();
	}
}
