// Stand-in for FairyGUI's GRoot, Window, IUISource and UILoadCallback (FairyGUI is not to be had here).
// GRoot.inst is the 750x1334 stage root, made again on Engine.onReset. Window.Show adds the window to
// GRoot; on joining the stage it loads its UI sources, calls OnInit once, then DoShowAnimation.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
	public delegate void UILoadCallback();

	public interface IUISource
	{
		bool loaded { get; }
		void Load(UILoadCallback callback);
	}

	public class GRoot : GComponent
	{
		internal static GRoot _inst;

		static GRoot()
		{
			Engine.onReset += () => { _inst = null; };
		}

		public static GRoot inst
		{
			get
			{
				if (_inst == null)
					_inst = new GRoot();
				return _inst;
			}
		}

		GGraph _modalLayer;

		public GRoot()
		{
			name = "GRoot";
			SetSize(750, 1334);
		}

		/// <summary>The object holding the keyboard focus (set by RequestFocus).</summary>
		public GObject focus { get; set; }

		/// <summary>The dimmed layer put under the topmost modal window.</summary>
		public GGraph modalLayer
		{
			get
			{
				if (_modalLayer == null)
				{
					_modalLayer = new GGraph();
					_modalLayer.name = "modalLayer";
					_modalLayer.SetSize(width, height);
				}
				return _modalLayer;
			}
		}

		public void ShowWindow(Window win)
		{
			AddChild(win);
			AdjustModalLayer();
		}

		public void HideWindowImmediately(Window win)
		{
			HideWindowImmediately(win, false);
		}

		public void HideWindowImmediately(Window win, bool dispose)
		{
			if (win.parent == this)
				RemoveChild(win);
			AdjustModalLayer();
			if (dispose)
				win.Dispose();
		}

		/// <summary>
		/// Empty in this stub; in FairyGUI, DisableSound and EnableSound turn the UI's sound off
		/// and on.
		/// </summary>
		public void DisableSound() { }
		public void EnableSound() { }

		void AdjustModalLayer()
		{
			for (int i = _children.Count - 1; i >= 0; i--)
			{
				Window win = _children[i] as Window;
				if (win != null && win.modal)
				{
					if (modalLayer.parent == this)
						RemoveChild(modalLayer);
					AddChildAt(modalLayer, GetChildIndex(win));
					return;
				}
			}
			if (_modalLayer != null && _modalLayer.parent == this)
				RemoveChild(_modalLayer);
		}
	}

	public class Window : GComponent
	{
		readonly List<IUISource> _uiSources = new List<IUISource>();
		GComponent _contentPane;
		bool _inited;
		bool _loading;

		public Window()
		{
			name = GetType().Name;
		}

		public bool modal { get; set; }
		public bool isShowing { get { return parent != null; } }

		public GComponent contentPane
		{
			get { return _contentPane; }
			// Unlike FairyGUI, which also takes the pane's child named frame and, from it, the
			// close button, drag area and content area, this stub only adds the pane and copies
			// its size.
			set
			{
				if (_contentPane == value)
					return;
				if (_contentPane != null)
					RemoveChild(_contentPane);
				_contentPane = value;
				if (_contentPane != null)
				{
					AddChild(_contentPane);
					SetSize(_contentPane.width, _contentPane.height);
				}
			}
		}

		public void AddUISource(IUISource source)
		{
			_uiSources.Add(source);
		}

		public void Show()
		{
			GRoot.inst.ShowWindow(this);
		}

		public void Hide()
		{
			if (isShowing)
				DoHideAnimation();
		}

		public void HideImmediately()
		{
			GRoot r = parent as GRoot ?? GRoot.inst;
			r.HideWindowImmediately(this);
		}

		/// <summary>Loads the UI sources that are not loaded yet, then calls OnInit once.</summary>
		public void Init()
		{
			if (_inited || _loading)
				return;
			List<IUISource> pending = new List<IUISource>();
			foreach (IUISource source in _uiSources)
			{
				if (!source.loaded)
					pending.Add(source);
			}
			if (pending.Count == 0)
			{
				InitDone();
				return;
			}
			_loading = true;
			int waiting = pending.Count;
			foreach (IUISource source in pending)
			{
				source.Load(() =>
				{
					waiting--;
					if (waiting == 0)
					{
						_loading = false;
						InitDone();
					}
				});
			}
		}

		void InitDone()
		{
			_inited = true;
			OnInit();
			if (isShowing)
				DoShowAnimation();
		}

		protected virtual void OnInit() { }

		protected virtual void OnShown() { }

		protected virtual void OnHide() { }

		protected virtual void DoShowAnimation()
		{
			OnShown();
		}

		protected virtual void DoHideAnimation()
		{
			HideImmediately();
		}

		internal override void NotifyAddedToStage()
		{
			base.NotifyAddedToStage();
			if (!_inited)
				Init();
			else
				DoShowAnimation();
		}

		internal override void NotifyRemovedFromStage()
		{
			base.NotifyRemovedFromStage();
			OnHide();
		}

		public override void Dispose()
		{
			if (isDisposed)
				return;
			if (parent != null)
				HideImmediately();
			base.Dispose();
		}
	}
}
