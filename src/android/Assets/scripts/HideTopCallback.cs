/*
 * Wraps a plain Action as a Boo callable so Top can call MainMenu.hideTop when its back button is
 * clicked.
 */
using System;

internal sealed class HideTopCallback : Boo.Lang.ICallable
{
	private readonly Action callback;

	public HideTopCallback(Action callback)
	{
		this.callback = callback;
	}

	public object Call(object[] args)
	{
		callback();
		return null;
	}
}
