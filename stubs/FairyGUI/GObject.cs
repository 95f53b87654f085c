// Stand-in for FairyGUI's GObject (FairyGUI is not to be had here). Geometry is plain 2D: position,
// size, scale and pivot; rotation is kept but not used in the coordinate math.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
	public class GObject : EventDispatcher
	{
		public string name = string.Empty;
		public object data;
		public int initWidth;
		public int initHeight;

		float _x;
		float _y;
		float _width;
		float _height;
		float _scaleX = 1f;
		float _scaleY = 1f;
		float _pivotX;
		float _pivotY;
		bool _pivotAsAnchor;
		float _alpha = 1f;
		float _rotation;
		bool _visible = true;
		bool _touchable = true;
		bool _grayed;
		bool _draggable;
		bool _disposed;

		internal PackageItem _packageItem;

		// Display gear: shown only while its controller (one of the parent's) is on one of these pages.
		internal Controller _gearController;
		internal List<string> _gearPages;
		internal bool _gearHidden;

		public GObject()
		{
			displayObject = CreateDisplayObject();
			displayObject.gOwner = this;
		}

		internal virtual DisplayObject CreateDisplayObject()
		{
			return new DisplayObject();
		}

		public GComponent parent { get; internal set; }
		public DisplayObject displayObject { get; private set; }
		public PackageItem packageItem { get { return _packageItem; } set { _packageItem = value; } }
		public string resourceURL { get { return _packageItem == null ? null : "ui://" + _packageItem.owner.id + _packageItem.id; } }

		internal override EventDispatcher bubbleParent
		{
			get
			{
				if (parent != null)
					return parent;
				if (this == GRoot._inst)
					return Stage.inst;
				return null;
			}
		}

		// Events
		public EventListener onClick { get { return GetListener("onClick", true); } }
		public EventListener onTouchBegin { get { return GetListener("onTouchBegin", true); } }
		public EventListener onTouchMove { get { return GetListener("onTouchMove", true); } }
		public EventListener onTouchEnd { get { return GetListener("onTouchEnd", true); } }
		public EventListener onAddedToStage { get { return GetListener("onAddedToStage", true); } }
		public EventListener onRemovedFromStage { get { return GetListener("onRemovedFromStage", true); } }
		public EventListener onDragStart { get { return GetListener("onDragStart", true); } }
		public EventListener onDragMove { get { return GetListener("onDragMove", true); } }
		public EventListener onDragEnd { get { return GetListener("onDragEnd", true); } }

		// Position
		public float x { get { return _x; } set { SetXY(value, _y); } }
		public float y { get { return _y; } set { SetXY(_x, value); } }
		public Vector2 xy { get { return new Vector2(_x, _y); } set { SetXY(value.x, value.y); } }

		/// <summary>
		/// Only stores the position in this stub. FairyGUI's SetXY also moves the display object
		/// and, when the object has a parent, dispatches onPositionChanged.
		/// </summary>
		public void SetXY(float xv, float yv)
		{
			_x = xv;
			_y = yv;
		}

		/// <summary>Centres the object in its parent (or in GRoot when it has none).</summary>
		public void Center()
		{
			GObject r = parent != null ? parent : GRoot.inst;
			float px = _pivotAsAnchor ? _pivotX * _width : 0;
			float py = _pivotAsAnchor ? _pivotY * _height : 0;
			SetXY((int)((r.width - _width) / 2) + px, (int)((r.height - _height) / 2) + py);
		}

		// Size
		public float width { get { return _width; } set { SetSize(value, _height); } }
		public float height { get { return _height; } set { SetSize(_width, value); } }
		public Vector2 size { get { return new Vector2(_width, _height); } set { SetSize(value.x, value.y); } }
		public float actualWidth { get { return _width * _scaleX; } }
		public float actualHeight { get { return _height * _scaleY; } }

		public void SetSize(float wv, float hv)
		{
			SetSize(wv, hv, false);
		}

		/// <summary>
		/// In this stub, ignorePivot is not read and the size is only stored. FairyGUI's SetSize
		/// also clamps to the minimum and maximum size, resizes the display object, applies
		/// relations and dispatches onSizeChanged.
		/// </summary>
		public virtual void SetSize(float wv, float hv, bool ignorePivot)
		{
			_width = wv;
			_height = hv;
		}

		// Scale, pivot, rotation
		public float scaleX { set { _scaleX = value; } }
		public float scaleY { set { _scaleY = value; } }
		public Vector2 scale { get { return new Vector2(_scaleX, _scaleY); } set { SetScale(value.x, value.y); } }

		public void SetScale(float wv, float hv)
		{
			_scaleX = wv;
			_scaleY = hv;
		}

		public float pivotX { get { return _pivotX; } }
		public float pivotY { get { return _pivotY; } }
		public bool pivotAsAnchor { get { return _pivotAsAnchor; } }

		public void SetPivot(float xv, float yv)
		{
			SetPivot(xv, yv, false);
		}

		public void SetPivot(float xv, float yv, bool asAnchor)
		{
			_pivotX = xv;
			_pivotY = yv;
			_pivotAsAnchor = asAnchor;
		}

		public float rotation { get { return _rotation; } set { _rotation = value; } }
		public float alpha { get { return _alpha; } set { _alpha = value; } }

		// State
		public bool visible { get { return _visible; } set { _visible = value; } }
		/// <summary>Visible and not hidden by its display gear: on screen, if its parents are.</summary>
		internal bool displayed { get { return _visible && !_gearHidden; } }
		public bool touchable { get { return _touchable; } set { _touchable = value; } }
		public bool grayed { set { _grayed = value; } }
		public bool enabled
		{
			get { return !_grayed && _touchable; }
			set
			{
				grayed = !value;
				touchable = value;
			}
		}
		/// <summary>
		/// Only stores the flag in this stub. FairyGUI's setter also hooks the touch events that
		/// start a drag, so setting it here does not make the object draggable by itself.
		/// </summary>
		public bool draggable { get { return _draggable; } set { _draggable = value; } }
		public bool isDisposed { get { return _disposed; } }
		public virtual string text { get { return null; } set { } }

		public bool onStage
		{
			get
			{
				GObject o = this;
				while (o.parent != null)
					o = o.parent;
				return o == GRoot._inst && o != null;
			}
		}

		/// <summary>The GRoot this object is under; GRoot.inst when it is not on stage.</summary>
		public GRoot root
		{
			get
			{
				GObject o = this;
				while (o.parent != null)
					o = o.parent;
				return o as GRoot ?? GRoot.inst;
			}
		}

		// Casts
		public GComponent asCom { get { return this as GComponent; } }

		public void RemoveFromParent()
		{
			if (parent != null)
				parent.RemoveChild(this);
		}

		public void InvalidateBatchingState() { }

		public void RequestFocus()
		{
			root.focus = this;
		}

		public virtual void Dispose()
		{
			if (_disposed)
				return;
			_disposed = true;
			RemoveFromParent();
			displayObject.Dispose();
		}

		// Coordinates
		Vector2 LocalToParent(Vector2 pt)
		{
			float px = _pivotX * _width;
			float py = _pivotY * _height;
			float ox = _x - (_pivotAsAnchor ? px : 0);
			float oy = _y - (_pivotAsAnchor ? py : 0);
			return new Vector2(ox + px + (pt.x - px) * _scaleX, oy + py + (pt.y - py) * _scaleY);
		}

		Vector2 ParentToLocal(Vector2 pt)
		{
			float px = _pivotX * _width;
			float py = _pivotY * _height;
			float ox = _x - (_pivotAsAnchor ? px : 0);
			float oy = _y - (_pivotAsAnchor ? py : 0);
			float sx = _scaleX == 0 ? 1 : _scaleX;
			float sy = _scaleY == 0 ? 1 : _scaleY;
			return new Vector2((pt.x - ox - px) / sx + px, (pt.y - oy - py) / sy + py);
		}

		/// <summary>Local point to stage (GRoot) coordinates.</summary>
		public Vector2 LocalToGlobal(Vector2 pt)
		{
			for (GObject o = this; o != null && !(o is GRoot); o = o.parent)
				pt = o.LocalToParent(pt);
			return pt;
		}

		public Vector2 GlobalToLocal(Vector2 pt)
		{
			List<GObject> chain = new List<GObject>();
			for (GObject o = this; o != null && !(o is GRoot); o = o.parent)
				chain.Add(o);
			for (int i = chain.Count - 1; i >= 0; i--)
				pt = chain[i].ParentToLocal(pt);
			return pt;
		}

		internal Rect LocalToGlobal(Rect rect)
		{
			Vector2 a = LocalToGlobal(new Vector2(rect.xMin, rect.yMin));
			Vector2 b = LocalToGlobal(new Vector2(rect.xMax, rect.yMax));
			return new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
		}

		internal Rect GlobalToLocal(Rect rect)
		{
			Vector2 a = GlobalToLocal(new Vector2(rect.xMin, rect.yMin));
			Vector2 b = GlobalToLocal(new Vector2(rect.xMax, rect.yMax));
			return new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
		}

		/// <summary>A point of this object's space in targetSpace's space (stage space when null).</summary>
		public Vector2 TransformPoint(Vector2 pt, GObject targetSpace)
		{
			Vector2 g = LocalToGlobal(pt);
			return targetSpace == null ? g : targetSpace.GlobalToLocal(g);
		}

		public Rect TransformRect(Rect rect, GObject targetSpace)
		{
			Rect g = LocalToGlobal(rect);
			return targetSpace == null ? g : targetSpace.GlobalToLocal(g);
		}

		// Tweens
		public GTweener TweenMove(Vector2 endValue, float duration)
		{
			return GTween.To(xy, endValue, duration).SetTarget(this, TweenPropType.XY);
		}

		public GTweener TweenScale(Vector2 endValue, float duration)
		{
			return GTween.To(scale, endValue, duration).SetTarget(this, TweenPropType.Scale);
		}

		public GTweener TweenFade(float endValue, float duration)
		{
			return GTween.To(_alpha, endValue, duration).SetTarget(this, TweenPropType.Alpha);
		}

		public GTweener TweenResize(Vector2 endValue, float duration)
		{
			return GTween.To(size, endValue, duration).SetTarget(this, TweenPropType.Size);
		}

		// A click that reaches an item of a list also fires the list's onClickItem.
		internal override void AfterBubble(EventContext context)
		{
			GList list = parent as GList;
			if (list != null && context.type == "onClick")
				list.ClickItem(this);
		}

		// Stage notifications, raised by GComponent when the object joins or leaves the stage.
		internal virtual void NotifyAddedToStage()
		{
			DispatchEvent("onAddedToStage", null);
		}

		internal virtual void NotifyRemovedFromStage()
		{
			DispatchEvent("onRemovedFromStage", null);
		}

		public override string ToString()
		{
			return GetType().Name + "(" + name + ")";
		}
	}
}
