/*
 * Drives BrowserTabUserControl end to end. Each test writes small HTML pages into its own temp
 * folder, puts the control in a tab on a shown form, and checks the title, address, history,
 * messages, errors and events it passes on. The first load happens while the form is being shown,
 * so anything that must see it is attached in Open before Show.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using selbeLia;
using selbeLia.WinForms;
using Xunit;

public class BrowserTabUserControlTests : IDisposable
{
	/// <summary>
	/// xUnit makes a new instance for each test, so every test gets a fresh folder and same-named
	/// pages do not clash.
	/// </summary>
	private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

	private readonly Form form = new Form();

	private readonly TabPage tab = new TabPage();

	private readonly List<string> messages = new List<string>();

	/// <summary>
	/// Every page has exactly one inline script. An empty script argument gives an empty script
	/// element.
	/// </summary>
	private string Page(string name, string title, string script)
	{
		string path = Path.Combine(folder, name);
		File.WriteAllText(path, "<html><head><title>" + title + "</title></head><body><p>Text of " + name + "</p><script>" + script + "</script></body></html>");
		return path;
	}

	/// <summary>
	/// NewMessage and beforeLoad run before the control joins the shown form. The
	/// LoadingStateChanged test gets true then false only because it subscribes here.
	/// </summary>
	private BrowserTabUserControl Open(BrowserTabUserControl control, Action<BrowserTabUserControl> beforeLoad = null)
	{
		control.NewMessage += messages.Add;
		beforeLoad?.Invoke(control);
		var tabs = new TabControl();
		tabs.TabPages.Add(tab);
		tab.Controls.Add(control);
		form.Controls.Add(tabs);
		form.Show();
		return control;
	}

	public void Dispose()
	{
		// The form goes first, taking the control and its browser with it, then the page folder.
		form.Dispose();
		Directory.Delete(folder, true);
	}

	[Fact]
	public void OpensPageInTabAndPageScriptSendsMessageWithStatus()
	{
		// The script sets Status and then reads it back, so the message proves the value
		// round-trips.
		string page = Page("a.html", "Page A", "boundJSObject.Status = 7; boundJSObject.SendMessage_('status ' + boundJSObject.Status);");
		var control = Open(new BrowserTabUserControl(page));
		Assert.Equal("Page A", tab.Text);
		Assert.Equal(page, control.Address);
		Assert.Equal(new[] { "status 7" }, messages);
	}

	[Fact]
	public void NavigateRaisesWebNavigatingThenWebNavigatedAndCancelStopsIt()
	{
		var control = Open(new BrowserTabUserControl(Page("a.html", "A", "")));
		string b = Page("b.html", "B", "boundJSObject.SendMessage_('b');");
		var events = new List<string>();
		control.WebNavigating += (s, e) => events.Add("navigating " + e.Url);
		control.WebNavigated += (s, e) => events.Add("navigated " + e.Url);
		control.Navigate(b);
		Assert.Equal(new[] { "navigating " + b, "navigated " + b }, events);
		Assert.Equal(b, control.Address);
		Assert.Equal("B", tab.Text);
		// The earlier handlers still run, but this one sets Cancel, so c never loads. The address
		// stays b, and only b's script has sent a message.
		control.WebNavigating += (s, e) => e.Cancel = true;
		control.Navigate(Page("c.html", "C", "boundJSObject.SendMessage_('c');"));
		Assert.Equal(b, control.Address);
		Assert.Equal(new[] { "b" }, messages);
	}

	[Fact]
	public void HistoryMovesBackForwardAndReloads()
	{
		string a = Page("a.html", "A", "boundJSObject.SendMessage_('a');");
		string b = Page("b.html", "B", "boundJSObject.SendMessage_('b');");
		var control = Open(new BrowserTabUserControl(a));
		Assert.False(control.CanGoBack());
		control.Navigate(b);
		Assert.True(control.CanGoBack());
		Assert.False(control.CanGoForward());
		control.Back();
		Assert.Equal(a, control.Address);
		Assert.True(control.CanGoForward());
		control.Forward();
		Assert.Equal(b, control.Address);
		control.Reload();
		// a on opening, b on Navigate, a on Back, b on Forward and b on Reload make five messages.
		Assert.Equal(new[] { "a", "b", "a", "b", "b" }, messages);
		control.Back();
		// History is a, b at a; navigating to c drops b, so nothing lies forward and Back returns
		// to a.
		control.Navigate(Page("c.html", "C", ""));
		Assert.False(control.CanGoForward());
		control.Back();
		Assert.Equal(a, control.Address);
	}

	[Fact]
	public void PageScriptReadsDeviceListAndJailbreaked()
	{
		string page = Page("a.html", "A", "boundJSObject.SendMessage_(deviceListObject.DeviceList + '|' + deviceListObject.Jailbreaked);");
		Open(new BrowserTabUserControl(page), control =>
		{
			control.DeviceList = "iPhone 1;iPad 2";
			control.Jailbreaked = true;
		});
		Assert.Equal(new[] { "iPhone 1;iPad 2|true" }, messages);
	}

	[Fact]
	public void MissingPageRaisesNavigateErrorAndKeepsThePage()
	{
		string a = Page("a.html", "A", "");
		var control = Open(new BrowserTabUserControl(a));
		string missing = Path.Combine(folder, "missing.html");
		LoadErrorEventArgs error = null;
		control.NavigateError += (s, e) => error = e;
		// The failed load raises NavigateError but keeps page a, and adds no history entry.
		control.Navigate(missing);
		Assert.Equal(missing, error.FailedUrl);
		Assert.Contains("missing.html", error.ErrorText);
		Assert.Equal(a, control.Address);
		Assert.False(control.CanGoBack());
	}

	[Fact]
	public void LoadingStateChangedReachesTheHost()
	{
		var states = new List<bool>();
		Open(new BrowserTabUserControl(Page("a.html", "A", "")), control => control.LoadingStateChanged += (s, e) => states.Add(e.IsLoading));
		// One load gives exactly one start and one end.
		Assert.Equal(new[] { true, false }, states);
	}

	[Fact]
	public void ContextMenuOffersTheCallersLabelsOnlyWhenEnabled()
	{
		string page = Page("a.html", "A", "");
		var enabled = new BrowserTabUserControl(page, true, "Drucken", "Kopieren", "Einfügen");
		// Each item becomes command=label, for example Print=Drucken.
		var items = enabled.Browser.MenuHandler.GetMenuItems().Select(i => i.Key + "=" + i.Value);
		Assert.Equal(new[] { "Print=Drucken", "Copy=Kopieren", "Paste=Einfügen" }, items);
		// Both a false flag and the one-argument constructor must leave no menu handler.
		Assert.Null(new BrowserTabUserControl(page, false, "Drucken", "Kopieren", "Einfügen").Browser.MenuHandler);
		Assert.Null(new BrowserTabUserControl(page).Browser.MenuHandler);
	}

	[Fact]
	public void ConsoleAndStatusMessagesGoToTraceAndDisposeDisposesTheBrowser()
	{
		var trace = new StringWriter();
		var listener = new TextWriterTraceListener(trace);
		// The listener covers only the first load. console.log's two arguments are expected joined
		// as "hello 1", and the failing call's error text must name noSuchFunction.
		Trace.Listeners.Add(listener);
		var control = Open(new BrowserTabUserControl(Page("a.html", "A", "console.log('hello', 1);\nwindow.status = 'busy';\nnoSuchFunction();")));
		Trace.Listeners.Remove(listener);
		Assert.Contains("hello 1", trace.ToString());
		Assert.Contains("busy", trace.ToString());
		Assert.Contains("noSuchFunction", trace.ToString());
		var browser = control.Browser;
		int navigated = 0;
		control.WebNavigated += (s, e) => navigated++;
		control.Dispose();
		Assert.True(control.IsDisposed);
		Assert.True(((Control)browser).IsDisposed);
		// Reloading the disposed browser must not reach the control's WebNavigated handlers, so
		// navigated stays 0.
		browser.Reload(false);
		Assert.Equal(0, navigated);
	}
}
