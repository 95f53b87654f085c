using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

namespace EducationUI
{
	/// <summary>
	/// A column of side buttons, one RightButton per RightButtonUIData, in the order given.
	/// </summary>
	public partial class RightBtnNodes : GComponent
	{
		private List<RightButtonUIData> _datas = new List<RightButtonUIData>();

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			list.itemRenderer = itemRenderer;
		}

		/// <summary>
		/// Starts empty; the buttons come with the first reloadView. The flag is kept for the
		/// callers and changes nothing.
		/// </summary>
		public void initView(bool playAni)
		{
			_datas = new List<RightButtonUIData>();
			list.numItems = 0;
		}

		public void reloadView(List<RightButtonUIData> datas)
		{
			_datas = datas;
			list.numItems = _datas.Count;
		}

		private void itemRenderer(int index, GObject obj)
		{
			var btn = obj as RightButton;
			btn.uidata = _datas[index];
			btn.reloadView();
		}

		public RightButton GetRightButtonByGourmet()
		{
			return findButton(btn => btn.uidata.type == RightBtnType.Gourmet);
		}

		public RightButton GetRightButtonByFreeGemGift()
		{
			return findButton(btn => btn.uidata.type == RightBtnType.FreeGemGift);
		}

		public RightButton getRightButtonById(int id)
		{
			return findButton(btn => btn.uidata.id == id);
		}

		private RightButton findButton(System.Predicate<RightButton> match)
		{
			for (int i = 0; i < list.numChildren; i++)
			{
				var btn = list.GetChildAt(i) as RightButton;
				if (btn != null && btn.uidata != null && match(btn))
				{
					return btn;
				}
			}
			return null;
		}
	}
}
