// Stand-in for the browser API of the Chromium-backed browser: the event args and handler types
// that the code names, with only the members that it reads.
using System;
using System.Collections.Generic;

namespace selbeLia;

public class IsBrowserInitializedChangedEventArgs(bool isBrowserInitialized) : EventArgs
{
	public bool IsBrowserInitialized { get; } = isBrowserInitialized;
}

public class AddressChangedEventArgs(string address) : EventArgs
{
	public string Address { get; } = address;
}

public class TitleChangedEventArgs(string title) : EventArgs
{
	public string Title { get; } = title;
}

public class LoadErrorEventArgs(string failedUrl, int errorCode, string errorText) : EventArgs
{
	public string FailedUrl { get; } = failedUrl;
	public int ErrorCode { get; } = errorCode;
	public string ErrorText { get; } = errorText;
}

public class ConsoleMessageEventArgs(string message, string source, int line) : EventArgs
{
	public string Message { get; } = message;
	public string Source { get; } = source;
	public int Line { get; } = line;
}

public class LoadingStateChangedEventArgs(bool isLoading, bool canGoBack, bool canGoForward) : EventArgs
{
	public bool IsLoading { get; } = isLoading;
	public bool CanGoBack { get; } = canGoBack;
	public bool CanGoForward { get; } = canGoForward;
}

public class StatusMessageEventArgs(string value) : EventArgs
{
	public string Value { get; } = value;
}

public class WebNavigatingEventArgs(string url) : EventArgs
{
	public string Url { get; } = url;
	public bool Cancel { get; set; }
}

public class WebNavigatedEventArgs(string url) : EventArgs
{
	public string Url { get; } = url;
}

public enum MenuCommand { Print, Copy, Paste }

/// <summary>Gives the items, command and label, of the menu a right click opens; none gives no menu.</summary>
public interface IContextMenuHandler
{
	IEnumerable<KeyValuePair<MenuCommand, string>> GetMenuItems();
}

public interface IWebBrowser
{
	bool CanGoBack { get; }
	bool CanGoForward { get; }
	IContextMenuHandler MenuHandler { get; }
	void Load(string url);
	void Back();
	void Forward();
	void Reload(bool ignoreCache);
	void RegisterJsObject(string name, object objectToBind);
}

// Handler and value types that the browser core keeps in handle slots; it only stores them.
public interface IResourceHandler { }
public interface ISchemeHandlerFactory { }
public interface IPluginHandler { }
public interface ICompletionCallback { }
public interface IResolveCallback { }
public class Plugin { }
public class Geoposition { }
