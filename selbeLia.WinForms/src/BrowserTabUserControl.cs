/*
 * Wraps a ChromeWebBrowser in a WinForms control so a host can load pages, move through history,
 * reload, and listen to browser events. The constructor creates the browser, subscribes its
 * handlers, registers two objects that page scripts can call, and adds the browser as a child.
 * Dispose removes the same handlers before disposing the browser. Navigation, load-error and
 * loading-state events are re-raised with this control as sender. Address, title and
 * initialization changes update local fields or the parent's text. Script calls on the registered
 * BoundJSObject arrive at OnSendMessage, which raises NewMessage.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using selbeLia;

namespace selbeLia.WinForms;

public partial class BrowserTabUserControl : Control
{
	public const string WebkitContextmenuPrintText = "Webkit.ContextMenu.Print";

	public const string WebkitContextmenuCopyText = "Common.Copy";

	public const string WebkitContextmenuPasteText = "Common.Paste";

	/// <summary>
	/// Invoked by OnSendMessage with each string a page sends through the bound script object.
	/// </summary>
	private NewMessageHandler newMessageHandler;

	private bool jailbreaked;

	/// <summary>
	/// The browser's AddressChanged event overwrites this, so after navigation it holds the
	/// browser's address rather than the value last assigned.
	/// </summary>
	private string address;

	private bool hasLoaded;

	/// <summary>
	/// Stays IntPtr.Zero until the browser reports that it is initialized.
	/// </summary>
	private IntPtr handle;

	/// <summary>
	/// Created in the constructor and owned by this control; Dispose unsubscribes its handlers and
	/// disposes it.
	/// </summary>
	private ChromeWebBrowser browser;

	private string deviceList;

	private DeviceListObject deviceListObject;

	private EventHandler<WebNavigatedEventArgs> webNavigatedHandler;

	private EventHandler<WebNavigatingEventArgs> webNavigatingHandler;

	private EventHandler<LoadErrorEventArgs> navigateErrorHandler;

	private EventHandler<LoadingStateChangedEventArgs> loadingStateChangedHandler;

	private bool contextMenuEnabled;

	/// <summary>
	/// Copies the browser's IsLoading flag from the latest LoadingStateChanged event.
	/// </summary>
	private bool busy;

	/// <summary>
	/// The event accessors store handlers in private delegates, so the On… methods can invoke them
	/// with this control as sender.
	/// </summary>
	public event NewMessageHandler NewMessage
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			newMessageHandler += value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			newMessageHandler -= value;
		}
	}

	public IWebBrowser Browser
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return browser;
		}
	}

	public bool Jailbreaked
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return jailbreaked;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			jailbreaked = value;
		}
	}

	public string Address
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return address;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			address = value;
		}
	}

	public bool HasLoaded
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return hasLoaded;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			hasLoaded = value;
		}
	}

	public string DeviceList
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return deviceList;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			deviceList = value;
		}
	}

	public event EventHandler<WebNavigatedEventArgs> WebNavigated
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			webNavigatedHandler += value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			webNavigatedHandler -= value;
		}
	}

	public event EventHandler<WebNavigatingEventArgs> WebNavigating
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			webNavigatingHandler += value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			webNavigatingHandler -= value;
		}
	}

	public event EventHandler<LoadErrorEventArgs> NavigateError
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			navigateErrorHandler += value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			navigateErrorHandler -= value;
		}
	}

	public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			loadingStateChangedHandler += value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			loadingStateChangedHandler -= value;
		}
	}

	/// <summary>
	/// Short form that installs no context-menu handler and passes null for all three menu texts.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public BrowserTabUserControl(string urlAdd)
		: this(urlAdd, false, null, null, null)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public BrowserTabUserControl(string urlAddr, bool blnEnableContextMenu, string strPrintContextText, string strCopyContextText, string strPasteContextText)
	{
		contextMenuEnabled = blnEnableContextMenu;
		address = urlAddr;
		browser = new ChromeWebBrowser(urlAddr);
		browser.Dock = DockStyle.Fill;
		// A custom menu handler is installed only when enabled; otherwise MenuHandler is left as
		// the browser set it.
		if (contextMenuEnabled)
		{
			browser.MenuHandler = new ContextMenuHandler(strPrintContextText, strCopyContextText, strPasteContextText);
		}
		browser.IsBrowserInitializedChanged += OnIsBrowserInitializedChanged;
		browser.AddressChanged += OnAddressChanged;
		browser.TitleChanged += OnTitleChanged;
		browser.LoadError += OnLoadError;
		browser.ConsoleMessage += OnConsoleMessage;
		browser.LoadingStateChanged += OnLoadingStateChanged;
		browser.StatusMessage += OnStatusMessage;
		browser.WebNavigating += OnWebNavigating;
		browser.WebNavigated += OnWebNavigated;
		// The objects are registered under the names page scripts use to reach them, both before
		// the browser is added to Controls.
		deviceListObject = new DeviceListObject(this);
		browser.RegisterJsObject("boundJSObject", new BoundJSObject(this));
		browser.RegisterJsObject("deviceListObject", deviceListObject);
		// With DockStyle.Fill set above, the browser fills this control.
		Controls.Add(browser);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void Dispose(bool disposing)
	{
		// Unsubscribes exactly the handlers added in the constructor, so the browser cannot call
		// back into this control once it is disposed.
		if (disposing)
		{
			browser.IsBrowserInitializedChanged -= OnIsBrowserInitializedChanged;
			browser.AddressChanged -= OnAddressChanged;
			browser.TitleChanged -= OnTitleChanged;
			browser.LoadError -= OnLoadError;
			browser.ConsoleMessage -= OnConsoleMessage;
			browser.LoadingStateChanged -= OnLoadingStateChanged;
			browser.StatusMessage -= OnStatusMessage;
			browser.WebNavigating -= OnWebNavigating;
			browser.WebNavigated -= OnWebNavigated;
			browser.Dispose();
		}
		base.Dispose(disposing);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnWebNavigating(object sender, WebNavigatingEventArgs args)
	{
		// Re-raised with this control, not the browser, as sender; nothing happens when there are
		// no subscribers.
		webNavigatingHandler?.Invoke(this, args);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnWebNavigated(object sender, WebNavigatedEventArgs args)
	{
		webNavigatedHandler?.Invoke(this, args);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnEventRaised(object sender, EventArgs args)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnIsBrowserInitializedChanged(object sender, IsBrowserInitializedChangedEventArgs args)
	{
		// The handle is stored only on the change to initialized; a false notification leaves the
		// old value.
		if (args.IsBrowserInitialized)
		{
			handle = browser.Handle;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnAddressChanged(object sender, AddressChangedEventArgs args)
	{
		address = args.Address;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnLoadError(object sender, LoadErrorEventArgs args)
	{
		navigateErrorHandler?.Invoke(this, args);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnTitleChanged(object sender, TitleChangedEventArgs args)
	{
		// The page title becomes the parent's Text and is ignored while the control has no parent.
		if (Parent != null)
		{
			Parent.Text = args.Title;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnConsoleMessage(object sender, ConsoleMessageEventArgs args)
	{
		Trace.WriteLine(args.Source + "(" + args.Line + "): " + args.Message);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnLoadingStateChanged(object sender, LoadingStateChangedEventArgs args)
	{
		// Records the loading flag, then forwards the event to LoadingStateChanged subscribers.
		busy = args.IsLoading;
		loadingStateChangedHandler?.Invoke(this, args);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnStatusMessage(object sender, StatusMessageEventArgs args)
	{
		Trace.WriteLine(args.Value);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Navigate(string urlStr)
	{
		// The address field is not changed here; it changes only when the browser raises
		// AddressChanged.
		browser.Load(urlStr);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSendMessage(string strMessage)
	{
		// Called by BoundJSObject.SendMessage_; hands the page's string to NewMessage subscribers,
		// or does nothing when there are none.
		newMessageHandler?.Invoke(strMessage);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Back()
	{
		browser.Back();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Forward()
	{
		browser.Forward();
	}

	/// <summary>
	/// These read the browser's current history flags on each call rather than caching them.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool CanGoBack()
	{
		return browser.CanGoBack;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool CanGoForward()
	{
		return browser.CanGoForward;
	}

	/// <summary>
	/// Like Navigate, Back and Forward, this hands the call straight to the browser; none of these
	/// methods changes HasLoaded.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reload()
	{
		browser.Reload(false);
	}
}
