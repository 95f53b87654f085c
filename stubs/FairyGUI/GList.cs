// Stand-in for FairyGUI's GList and ScrollPane (FairyGUI is not to be had here). Setting numItems makes
// one child per item from itemProvider(i) (or defaultItem), then calls itemRenderer for each. A virtual
// list is not virtualized: all items stay children. A click on an item fires onClickItem.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
	public delegate void ListItemRenderer(int index, GObject item);
	public delegate string ListItemProvider(int index);

	public class ScrollPane : EventDispatcher
	{
		float _posY;

		public bool touchEffect { get; set; } = true;
		public EventListener onScroll { get { return GetListener("onScroll", true); } }

		public float posY
		{
			get { return _posY; }
			set { SetPosY(value, false); }
		}

		public void SetPosY(float value, bool ani)
		{
			if (_posY == value)
				return;
			_posY = value;
			onScroll.Call();
		}
	}

	public class GList : GComponent
	{
		public ListItemRenderer itemRenderer;
		public ListItemProvider itemProvider;
		public bool scrollItemToViewOnClick = true;

		string _defaultItem;

		public GList()
		{
			_scrollPane = new ScrollPane();
		}

		public EventListener onClickItem { get { return GetListener("onClickItem", true); } }

		public string defaultItem
		{
			set { _defaultItem = UIPackage.NormalizeURL(value); }
		}

		public void SetVirtual()
		{
		}

		/// <summary>Makes the children match the item count and renders every item.</summary>
		public int numItems
		{
			get { return numChildren; }
			set
			{
				for (int i = 0; i < value; i++)
				{
					string url = itemProvider != null ? itemProvider(i) : null;
					url = UIPackage.NormalizeURL(url ?? _defaultItem);
					if (i < numChildren)
					{
						if (url == null || GetChildAt(i).resourceURL == url)
							continue;
						RemoveChildAt(i, true);
					}
					AddChildAt(UIPackage.CreateObjectFromURL(url), i);
				}
				while (numChildren > value)
					RemoveChildAt(numChildren - 1, true);
				// One column, top to bottom.
				float y = 0;
				foreach (GObject item in _children)
				{
					item.SetXY(0, y);
					y += item.height;
				}
				if (itemRenderer != null)
				{
					for (int i = 0; i < value && i < numChildren; i++)
						itemRenderer(i, GetChildAt(i));
				}
			}
		}

		public void ScrollToView(int index)
		{
			ScrollToView(index, false, false);
		}

		public void ScrollToView(int index, bool ani, bool setFirst)
		{
			if (index >= 0 && index < numChildren)
				_scrollPane.posY = GetChildAt(index).y;
		}

		/// <summary>A click that reached an item (a direct child) fires onClickItem.</summary>
		internal void ClickItem(GObject item)
		{
			onClickItem.Call(item);
		}
	}
}
