using FairyGUI;
using UnityEngine;

namespace MergeFoodUI
{
	/// <summary>
	/// Content of MergeFoodWindow: the dish just reached by merging, its name and its output.
	/// </summary>
	public partial class MergeFoodMainNode : GComponent
	{
		/// <summary>
		/// playAni marks a newly reached dish, which shows the "new" label.
		/// </summary>
		public void reload(int foodId, bool playAni)
		{
			var mainData = EducationUI.EducationNode.Instance.mainData;
			FoodUIData uiData = mainData.getFoodUIData(foodId);
			var node = adapterNode.mainNode;
			node.iconNode.iconNode.url = uiData.objectConfig.FullUrl;
			node.iconNode.levelLabel.text = uiData.idString;
			node.newLabel.visible = playAni;
			node.infoNode.foodNameLabel.text = uiData.name;
			node.infoNode.damageLabel.text = ObjectConvert.toMPString(uiData.output);
		}
	}
}
