// Stand-in for the Chromium-backed browser control: the renderer is not rebuilt. It reads a page
// (a path, a file:// URL or an http URL), keeps the history, shows the page's text without tags,
// takes the title from <title> and runs the inline scripts with Jint.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Jint;
using Jint.Runtime;

namespace selbeLia.WinForms;

public class ChromeWebBrowser : Control, IWebBrowser
{
	private readonly List<string> history = new List<string>();

	private readonly Dictionary<string, object> jsObjects = new Dictionary<string, object>();

	private readonly TextBox textView = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, ContextMenu = new ContextMenu() };

	private int index = -1;

	private int scriptLine;

	public ChromeWebBrowser(string address)
	{
		Address = address;
		Controls.Add(textView);
		textView.MouseUp += OnTextViewMouseUp;
	}

	public event EventHandler<IsBrowserInitializedChangedEventArgs> IsBrowserInitializedChanged;
	public event EventHandler<AddressChangedEventArgs> AddressChanged;
	public event EventHandler<TitleChangedEventArgs> TitleChanged;
	public event EventHandler<LoadErrorEventArgs> LoadError;
	public event EventHandler<ConsoleMessageEventArgs> ConsoleMessage;
	public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;
	public event EventHandler<StatusMessageEventArgs> StatusMessage;
	public event EventHandler<WebNavigatingEventArgs> WebNavigating;
	public event EventHandler<WebNavigatedEventArgs> WebNavigated;

	public string Address { get; private set; }

	public bool CanGoBack => index > 0;

	public bool CanGoForward => index < history.Count - 1;

	public IContextMenuHandler MenuHandler { get; set; }

	public void RegisterJsObject(string name, object objectToBind) => jsObjects[name] = objectToBind;

	public void Load(string url) => Open(url, index + 1, true);

	public void Back()
	{
		if (CanGoBack) Open(history[index - 1], index - 1, false);
	}

	public void Forward()
	{
		if (CanGoForward) Open(history[index + 1], index + 1, false);
	}

	public void Reload(bool ignoreCache)
	{
		if (index >= 0) Open(history[index], index, false);
	}

	protected override void OnHandleCreated(EventArgs e)
	{
		base.OnHandleCreated(e);
		IsBrowserInitializedChanged?.Invoke(this, new IsBrowserInitializedChangedEventArgs(true));
		Load(Address);
	}

	private void Open(string url, int at, bool addToHistory)
	{
		var navigating = new WebNavigatingEventArgs(url);
		WebNavigating?.Invoke(this, navigating);
		if (navigating.Cancel) return;
		LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(true, CanGoBack, CanGoForward));
		string html;
		try
		{
			html = url.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? new WebClient().DownloadString(url) : File.ReadAllText(url.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url);
		}
		catch (Exception e)
		{
			LoadError?.Invoke(this, new LoadErrorEventArgs(url, e.HResult, e.Message));
			LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(false, CanGoBack, CanGoForward));
			return;
		}
		if (addToHistory)
		{
			history.RemoveRange(at, history.Count - at);
			history.Add(url);
		}
		index = at;
		Address = url;
		AddressChanged?.Invoke(this, new AddressChangedEventArgs(url));
		TitleChanged?.Invoke(this, new TitleChangedEventArgs(WebUtility.HtmlDecode(Regex.Match(html, "<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline).Groups[1].Value.Trim())));
		textView.Text = WebUtility.HtmlDecode(Regex.Replace(html, @"<(script|style|title)\b.*?</\1\s*>|<[^>]*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline)).Trim();
		var engine = new Engine();
		foreach (var jsObject in jsObjects) engine.SetValue(jsObject.Key, jsObject.Value);
		var page = new Page(this, url);
		engine.SetValue("window", page).SetValue("console", page);
		foreach (Match script in Regex.Matches(html, @"<script\b[^>]*>(.*?)</script\s*>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
		{
			scriptLine = html.Take(script.Groups[1].Index).Count(c => c == '\n') + 1;
			try
			{
				engine.Execute(script.Groups[1].Value, url);
			}
			catch (Exception e)
			{
				ConsoleMessage?.Invoke(this, new ConsoleMessageEventArgs(e.Message, url, scriptLine - 1 + ((e as JavaScriptException)?.Location.Start.Line ?? 1)));
			}
		}
		LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(false, CanGoBack, CanGoForward));
		WebNavigated?.Invoke(this, new WebNavigatedEventArgs(url));
	}

	private void OnTextViewMouseUp(object sender, MouseEventArgs e)
	{
		if (e.Button != MouseButtons.Right) return;
		var menu = new ContextMenu();
		foreach (var item in MenuHandler?.GetMenuItems() ?? Enumerable.Empty<KeyValuePair<MenuCommand, string>>())
		{
			var command = item.Key;
			// Print and Paste have nothing to act on in a read-only text view.
			menu.MenuItems.Add(item.Value, (o, a) => { if (command == MenuCommand.Copy) textView.Copy(); });
		}
		if (menu.MenuItems.Count > 0) menu.Show(textView, e.Location);
	}

	/// <summary>The page's window and console objects: window.status and console.log.</summary>
	public class Page(ChromeWebBrowser browser, string url)
	{
		public string status
		{
			set => browser.StatusMessage?.Invoke(browser, new StatusMessageEventArgs(value));
		}

		public void log(params object[] message) => browser.ConsoleMessage?.Invoke(browser, new ConsoleMessageEventArgs(string.Join(" ", message), url, browser.scriptLine));
	}
}
