using FairyGUI;
using UnityEngine;

namespace EducationUI
{
	/// <summary>
	/// The node of a dish on the board: its icon and level. tipsGraph is the merge hint.
	/// </summary>
	public partial class FoodNode : GComponent
	{
		public static FoodNode CreateInstance(FoodUIData uiData)
		{
			var node = CreateInstance();
			node.updateByUIData(uiData);
			return node;
		}

		/// <summary>
		/// Also used on nodes taken back from the pool, so the hint is hidden again.
		/// </summary>
		public void updateByUIData(FoodUIData uiData)
		{
			iconNode.url = uiData.objectConfig.FullUrl;
			levelLabel.text = uiData.idString;
			tipsGraph.visible = false;
		}
	}
}
