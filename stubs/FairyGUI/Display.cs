// Stand-in for FairyGUI's display layer and small helpers: DisplayObject, Container, Stage, NGraphics,
// GoWrapper, NAudioClip, UIConfig, UIPanel, TypingEffect, Utils.ToolSet and Utils.XML (FairyGUI is not
// to be had here). Nothing is rendered: display objects only carry what the game reads.
using System;
using UnityEngine;

namespace FairyGUI
{
	public class DisplayObject : EventDispatcher
	{
		GameObject _gameObject;

		public GObject gOwner { get; internal set; }
		public bool isDisposed { get; private set; }
		public NGraphics graphics { get; } = new NGraphics();

		/// <summary>A Transform to parent things under; made on first use.</summary>
		public Transform cachedTransform
		{
			get
			{
				if (ReferenceEquals(_gameObject, null))
					_gameObject = new GameObject(gOwner != null ? gOwner.name : "DisplayObject");
				return _gameObject.transform;
			}
		}

		public virtual void Dispose()
		{
			isDisposed = true;
		}
	}

	public class Container : DisplayObject
	{
		public int numChildren
		{
			get
			{
				GComponent com = gOwner as GComponent;
				return com == null ? 0 : com.numChildren;
			}
		}

		public DisplayObject GetChildAt(int index)
		{
			return ((GComponent)gOwner).GetChildAt(index).displayObject;
		}
	}

	/// <summary>The stage: every touch bubbles up to it (TouchRule listens to Stage.inst.onTouchBegin).</summary>
	public class Stage : Container
	{
		static Stage _inst;

		static Stage()
		{
			Engine.onReset += () => { _inst = null; };
		}

		public static Stage inst
		{
			get
			{
				if (_inst == null)
					_inst = new Stage();
				return _inst;
			}
		}

		public EventListener onTouchBegin { get { return GetListener("onTouchBegin", true); } }
	}

	public class NGraphics
	{
		/// <summary>The sorting layer the UI normally draws on; the game restores it after raising a node.</summary>
		public static string sortingLayer = "Default";

		/// <summary>Nothing is drawn here, so there is no renderer.</summary>
		public MeshRenderer meshRenderer { get { return null; } }
	}

	public class GoWrapper : DisplayObject
	{
		public bool supportStencil;

		public GoWrapper(GameObject go)
		{
			wrapTarget = go;
		}

		public GameObject wrapTarget { get; private set; }
	}

	public class NAudioClip
	{
		public AudioClip nativeClip;

		public NAudioClip(AudioClip audioClip)
		{
			nativeClip = audioClip;
		}
	}

	public static class UIConfig
	{
		public static string defaultFont = string.Empty;
		public static Color modalLayerColor = new Color(0f, 0f, 0f, 0.4f);
		public static int touchScrollSensitivity = 20;
		public static int touchDragSensitivity = 10;
	}

	/// <summary>Creates packageName/componentName and puts it at the bottom of GRoot; disposes it on destroy.</summary>
	public class UIPanel : MonoBehaviour
	{
		public string packageName;
		public string componentName;

		GComponent _ui;

		public void CreateUI()
		{
			if (_ui != null)
			{
				_ui.Dispose();
				_ui = null;
			}
			_ui = (GComponent)UIPackage.CreateObject(packageName, componentName);
			_ui.name = componentName;
			GRoot.inst.AddChildAt(_ui, 0);
		}

		void OnDestroy()
		{
			if (_ui != null)
			{
				_ui.Dispose();
				_ui = null;
			}
		}
	}

	/// <summary>The game never makes one (NPCGuideStep only checks the one it has for null), so nothing is typed.</summary>
	public class TypingEffect
	{
		public bool Print()
		{
			return false;
		}

		public void Cancel()
		{
		}
	}
}

namespace FairyGUI.Utils
{
	public static class ToolSet
	{
		public static void SetParent(Transform t, Transform parent)
		{
			if (t != null)
				t.SetParent(parent);
		}
	}

	/// <summary>Handed to ConstructFromXML; it only carries the component's name.</summary>
	public class XML
	{
		public string name;

		public XML(string name)
		{
			this.name = name;
		}
	}
}
