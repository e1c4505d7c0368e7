namespace selbeLia.WinForms;

/// <summary>
/// Handles the NewMessage event of BrowserTabUserControl: the text that page script sent through
/// BoundJSObject.SendMessage_.
/// </summary>
public delegate void NewMessageHandler(string strMessage);
