using System.Runtime.CompilerServices;

namespace selbeLia.WinForms;

/// <summary>
/// The object page script reads the device facts of its BrowserTabUserControl through. It reads
/// them from the control each time they are asked for.
/// </summary>
public class DeviceListObject
{
	private BrowserTabUserControl control;

	public string DeviceList
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return control.DeviceList;
		}
	}

	public bool Jailbreaked
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return control.Jailbreaked;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DeviceListObject(BrowserTabUserControl control)
	{
		this.control = control;
	}
}
