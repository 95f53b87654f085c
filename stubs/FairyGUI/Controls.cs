// Stand-in for FairyGUI's controls: GButton, GLabel, GProgressBar, GSlider, GComboBox, GTextField,
// GRichTextField, GTextInput, InputTextField, GLoader, GImage, GGraph, GGroup and GMovieClip
// (FairyGUI is not to be had here). They keep their values; nothing is drawn.
using System;
using UnityEngine;
using FairyGUI.Utils;

namespace FairyGUI
{
	public enum AutoSizeType
	{
		None,
		Both,
		Height
	}

	public enum ButtonMode
	{
		Common,
		Check
	}

	public class GButton : GComponent
	{
		public NAudioClip sound;
		public ButtonMode mode;

		string _title;
		string _selectedTitle;
		bool _selected;
		GObject _titleObject;
		Controller _buttonController;

		public EventListener onChanged { get { return GetListener("onChanged", true); } }

		public string title
		{
			get { return _title; }
			set
			{
				_title = value;
				UpdateTitle();
			}
		}

		public override string text { get { return title; } set { title = value; } }

		public string selectedTitle
		{
			set
			{
				_selectedTitle = value;
				UpdateTitle();
			}
		}

		public bool selected
		{
			get { return _selected; }
			set
			{
				if (mode == ButtonMode.Common)
					return;
				_selected = value;
				if (_buttonController != null)
					_buttonController.selectedPage = value ? "down" : "up";
				UpdateTitle();
			}
		}

		// A tab button: a click selects this page of its parent's controller (from the view's
		// "controller" and "page").
		internal Controller relatedController;
		internal string relatedPage;

		// A click on a check button changes its state before the click handlers run.
		internal override void BeforeBubble(EventContext context)
		{
			if (context.type == "onClick" && relatedController != null)
				relatedController.selectedPage = relatedPage;
			if (context.type != "onClick" || mode == ButtonMode.Common)
				return;
			bool value = mode == ButtonMode.Check ? !_selected : true;
			if (value == _selected)
				return;
			selected = value;
			onChanged.Call();
		}

		void UpdateTitle()
		{
			if (_titleObject != null)
				_titleObject.text = (_selected && _selectedTitle != null) ? _selectedTitle : _title;
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			_titleObject = GetChild("title");
			_buttonController = GetController("button");
			if (packageItem != null && packageItem.mode != null)
				mode = (ButtonMode)Enum.Parse(typeof(ButtonMode), packageItem.mode, true);
		}
	}

	public class GLabel : GComponent
	{
		string _title;
		GObject _titleObject;

		public string title
		{
			get { return _title; }
			set
			{
				_title = value;
				if (_titleObject != null)
					_titleObject.text = value;
			}
		}

		public override string text { get { return title; } set { title = value; } }

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			_titleObject = GetChild("title");
		}
	}

	public class GProgressBar : GComponent
	{
		double _max = 100;
		double _value;

		public double max { get { return _max; } set { _max = value; } }
		public double value { set { _value = value; } }

		public GTweener TweenValue(double value, float duration)
		{
			return GTween.ToDouble(_value, value, duration).SetTarget(this, TweenPropType.Progress);
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
		}
	}

	/// <summary>Only a view base type here; the game sets nothing on it.</summary>
	public class GSlider : GComponent
	{
	}

	/// <summary>
	/// Setting selectedIndex by code does not fire onChanged (as in FairyGUI). A
	/// click opens the drop-down (the view's "dropdown" component, whose "list" gets one item per
	/// entry) on the stage; a click on an item closes it, picks that entry and fires onChanged.
	/// </summary>
	public class GComboBox : GComponent
	{
		string[] _items = new string[0];
		string[] _values = new string[0];
		int _selectedIndex = -1;
		GComponent _dropdown;
		GList _list;

		internal override void AfterBubble(EventContext context)
		{
			base.AfterBubble(context);
			if (context.type != "onClick" || isDisposed || packageItem == null || packageItem.dropdown == null)
				return;
			if (_dropdown != null && _dropdown.parent != null)
			{
				_dropdown.RemoveFromParent();
				return;
			}
			if (_dropdown == null)
			{
				_dropdown = (GComponent)UIPackage.CreateObjectFromURL(packageItem.dropdown);
				_list = (GList)_dropdown.GetChild("list");
				_list.onClickItem.Add(ClickItem);
			}
			_list.numItems = _items.Length;
			for (int i = 0; i < _items.Length; i++)
				_list.GetChildAt(i).text = _items[i];
			GRoot.inst.AddChild(_dropdown);
		}

		void ClickItem(EventContext context)
		{
			int index = _list.GetChildIndex((GObject)context.data);
			_dropdown.RemoveFromParent();
			selectedIndex = index;
			onChanged.Call();
		}

		public override void Dispose()
		{
			if (_dropdown != null)
			{
				_dropdown.Dispose();
				_dropdown = null;
			}
			base.Dispose();
		}

		public EventListener onChanged { get { return GetListener("onChanged", true); } }

		public string[] items
		{
			set
			{
				_items = value ?? new string[0];
				if (_selectedIndex >= _items.Length)
					_selectedIndex = _items.Length - 1;
				else if (_selectedIndex < 0 && _items.Length > 0)
					_selectedIndex = 0;
			}
		}

		public string[] values { set { _values = value ?? new string[0]; } }

		public int selectedIndex
		{
			set { _selectedIndex = (value >= 0 && value < _items.Length) ? value : -1; }
		}

		public string value
		{
			get { return (_selectedIndex >= 0 && _selectedIndex < _values.Length) ? _values[_selectedIndex] : null; }
		}

		public override string text
		{
			get { return (_selectedIndex >= 0 && _selectedIndex < _items.Length) ? _items[_selectedIndex] : null; }
			set { }
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
		}
	}

	public class GTextField : GObject
	{
		string _text = string.Empty;

		public override string text { get { return _text; } set { _text = value ?? string.Empty; } }
		public AutoSizeType autoSize { get; set; } = AutoSizeType.Both;
	}

	public class GRichTextField : GTextField
	{
	}

	/// <summary>The input's native text field; onSubmit is fired by Harness.Input.</summary>
	public class InputTextField : DisplayObject
	{
		public EventListener onSubmit { get { return GetListener("onSubmit", true); } }
		public EventListener onChanged { get { return GetListener("onChanged", true); } }
	}

	public class GTextInput : GTextField
	{
		readonly InputTextField _inputTextField = new InputTextField();

		public string promptText { get; set; }
		public int caretPosition { get; set; }
		public InputTextField inputTextField { get { return _inputTextField; } }

		public EventListener onSubmit { get { return _inputTextField.onSubmit; } }
		public EventListener onChanged { get { return _inputTextField.onChanged; } }
		public EventListener onFocusOut { get { return GetListener("onFocusOut", true); } }
	}

	public class GLoader : GObject
	{
		public string url { get; set; }
	}

	public class GImage : GObject
	{
	}

	public class GGraph : GObject
	{
		public DisplayObject nativeObject { get; private set; }

		/// <summary>Holds a native display object (e.g. a GoWrapper with a Spine skeleton).</summary>
		public void SetNativeObject(DisplayObject obj)
		{
			nativeObject = obj;
		}
	}

	public class GGroup : GObject
	{
	}

	/// <summary>Only a view child type here; the game sets nothing on it.</summary>
	public class GMovieClip : GObject
	{
	}
}
