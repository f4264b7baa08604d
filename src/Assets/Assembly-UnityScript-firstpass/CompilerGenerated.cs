// The adapters that UnityScript's compiler makes for handlers of this game's own UI events.
using System;
using pumpkin.events;

namespace CompilerGenerated
{
	public delegate void MouseEventHandler(MouseEvent e);

	public static class MouseEventAdapter
	{
		public static Action<CEvent> Adapt(MouseEventHandler handler)
		{
			return e => handler((MouseEvent)e);
		}
	}
}
