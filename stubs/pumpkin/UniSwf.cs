// Stand-in for uniSWF (the pumpkin namespaces), the Flash UI renderer: no art ships, so every
// symbol is a blank clip; the display tree, its frames, texts and events work as the UI code expects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using pumpkin.display;
using pumpkin.events;
using UnityEngine;

namespace pumpkin.events
{
	public class CEvent
	{
		public string type;
		public object currentTarget;

		public CEvent(string type) => this.type = type;
	}

	public class MouseEvent : CEvent
	{
		public const string CLICK = "click";
		public const string MOUSE_DOWN = "mouseDown";
		public const string MOUSE_LEAVE = "mouseLeave";

		public MouseEvent(string type) : base(type)
		{
		}
	}

	public class EventDispatcher
	{
		private readonly List<(string type, Action<CEvent> listener)> listeners = new List<(string, Action<CEvent>)>();

		public void addEventListener(string type, Action<CEvent> listener) => listeners.Add((type, listener));

		public void addGameObjectEventListener(string type, GameObject target, string methodName) =>
			addEventListener(type, e => target.SendMessage(methodName, e));

		public void dispatchEvent(CEvent e)
		{
			e.currentTarget = this;
			foreach (var l in listeners.Where(l => l.type == e.type).ToArray())
				l.listener(e);
		}
	}
}

namespace pumpkin.display
{
	public class DisplayObject : EventDispatcher
	{
		public string name = "";
		public float x, y, alpha = 1f, scaleX = 1f, scaleY = 1f, height;
		public bool visible = true, mouseEnabled = true;
		public DisplayObjectContainer parent;
	}

	public class DisplayObjectContainer : DisplayObject
	{
		private readonly List<DisplayObject> children = new List<DisplayObject>();

		public int numChildren => children.Count;
		public DisplayObject getChildAt(int index) => children[index];

		public void addChild(DisplayObject child)
		{
			children.Add(child);
			child.parent = this;
		}

		// The named child; a blank one of that type the first time it is asked for.
		public T getChildByName<T>(string name) where T : DisplayObject, new()
		{
			T child = children.OfType<T>().FirstOrDefault(c => c.name == name);
			if (child == null)
				addChild(child = new T { name = name });
			return child;
		}
	}

	public class Stage : DisplayObjectContainer
	{
	}

	public class MovieClip : DisplayObjectContainer
	{
		public int currentFrame = 1;
		public int totalFrames = swf.SwfLibrary.BLANK_FRAMES;
		public bool mouseChildrenEnabled = true;
		private bool playing = true;

		public MovieClip()
		{
		}

		public MovieClip(string symbol) => name = swf.SwfLibrary.symbolName(symbol);

		public void play() => playing = true;
		public void stop() => playing = false;

		public void gotoAndStop(int frame)
		{
			currentFrame = Math.Clamp(frame, 1, totalFrames);
			playing = false;
		}

		public void gotoAndPlay(int frame)
		{
			gotoAndStop(frame);
			playing = true;
		}

		// A playing clip moves on a frame each engine frame and loops; so do the clips inside it.
		internal void advance()
		{
			if (playing)
				currentFrame = currentFrame % totalFrames + 1;
			for (int i = 0; i < numChildren; i++)
				(getChildAt(i) as MovieClip)?.advance();
		}
	}

	public class MovieClipBehaviour : MonoBehaviour
	{
	}
}

namespace pumpkin.text
{
	public class TextField : DisplayObject
	{
		public string text = "";
	}
}

namespace pumpkin.tweener
{
	public static class Tweener
	{
		// The tween ends at once: each named property takes its end value.
		public static void addTween(object target, Hashtable args)
		{
			foreach (DictionaryEntry e in args)
			{
				FieldInfo f = target.GetType().GetField((string)e.Key);
				f?.SetValue(target, Convert.ChangeType(e.Value, f.FieldType));
			}
		}
	}
}

namespace pumpkin.swf
{
	// No swf files ship: a "file.swf:Symbol" name gives a blank clip named after its symbol.
	public static class SwfLibrary
	{
		public const int BLANK_FRAMES = 15;

		public static string symbolName(string linkage) => linkage.Substring(linkage.LastIndexOf(':') + 1);
	}
}

namespace pumpkin.extensions
{
	public static class DisplayObjectExtensions
	{
		// Seen on the screen: it and its parents visible, none slid off to the side.
		public static bool isOnScreen(this DisplayObject d)
		{
			for (; d != null; d = d.parent)
				if (!d.visible || d.x <= -Screen.width || d.x >= Screen.width)
					return false;
			return true;
		}
	}
}

// The overlay on a camera object that draws a stage of clips over the scene.
public class MovieClipOverlayCameraBehaviour : MonoBehaviour
{
	public static string overlayCameraName;
	public Stage stage = new Stage();

	public static MovieClipOverlayCameraBehaviour instance =>
		GameObject.Find(overlayCameraName)?.GetComponent<MovieClipOverlayCameraBehaviour>();

	public void Update()
	{
		for (int i = 0; i < stage.numChildren; i++)
			(stage.getChildAt(i) as MovieClip)?.advance();
	}
}
