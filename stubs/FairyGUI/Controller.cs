// Stand-in for FairyGUI's Controller (FairyGUI is not to be had here). selectedIndex and selectedPage
// are kept as a pair; an unknown page name (or index) set by the game is appended, since the views may
// not list every page. Setting a different value applies the display gears of the parent's children,
// then fires onChanged.
using System.Collections.Generic;

namespace FairyGUI
{
	public class Controller : EventDispatcher
	{
		public string name;
		public GComponent parent { get; internal set; }

		internal readonly List<string> _pages = new List<string>();
		int _selectedIndex = -1;

		public Controller(string name, IEnumerable<string> pages)
		{
			this.name = name;
			if (pages != null)
				_pages.AddRange(pages);
			if (_pages.Count > 0)
				_selectedIndex = 0;
		}

		public EventListener onChanged { get { return GetListener("onChanged", true); } }

		public int selectedIndex
		{
			get { return _selectedIndex; }
			set
			{
				while (value >= _pages.Count)
					_pages.Add(_pages.Count.ToString());
				if (value < 0)
					value = -1;
				if (_selectedIndex == value)
					return;
				_selectedIndex = value;
				ApplyDisplayGears();
				onChanged.Call();
			}
		}

		/// <summary>Shows the parent's children whose display gear lists the selected page, and hides the others that it rules.</summary>
		internal void ApplyDisplayGears()
		{
			if (parent == null)
				return;
			foreach (GObject child in parent._children)
			{
				if (child._gearController == this)
					child._gearHidden = !child._gearPages.Contains(selectedPage);
			}
		}

		public string selectedPage
		{
			get { return _selectedIndex >= 0 && _selectedIndex < _pages.Count ? _pages[_selectedIndex] : null; }
			set
			{
				int index = _pages.IndexOf(value);
				if (index < 0)
				{
					_pages.Add(value);
					index = _pages.Count - 1;
				}
				selectedIndex = index;
			}
		}
	}
}
