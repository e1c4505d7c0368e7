/*
 * Exposes an object that page scripts can call: SendMessage_ passes a string to the owning browser
 * tab control, which raises its NewMessage event.
 */
using System.Runtime.CompilerServices;

namespace selbeLia.WinForms;

public class BoundJSObject
{
	private int status;

	private BrowserTabUserControl control;

	public int Status
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return status;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			status = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public BoundJSObject(BrowserTabUserControl control)
	{
		this.control = control;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override string ToString()
	{
		return base.ToString();
	}

	/// <summary>
	/// The string is passed on unchanged; a null control from the constructor would make this
	/// throw.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendMessage_(string strMessage)
	{
		control.OnSendMessage(strMessage);
	}
}
