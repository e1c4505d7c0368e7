/*
 * Builds the three menu items once, pairing Print, Copy and Paste with the caller's labels in that
 * order. GetMenuItems hands back that same array on every call, and the tests check the order.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using selbeLia;

namespace selbeLia.WinForms;

/// <summary>
/// Offers Print, Copy and Paste under the label texts its BrowserTabUserControl was given.
/// </summary>
internal class ContextMenuHandler : IContextMenuHandler
{
	private KeyValuePair<MenuCommand, string>[] items;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ContextMenuHandler(string strPrintContextText, string strCopyContextText, string strPasteContextText)
	{
		items = new KeyValuePair<MenuCommand, string>[3]
		{
			new(MenuCommand.Print, strPrintContextText),
			new(MenuCommand.Copy, strCopyContextText),
			new(MenuCommand.Paste, strPasteContextText)
		};
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public IEnumerable<KeyValuePair<MenuCommand, string>> GetMenuItems()
	{
		return items;
	}
}
