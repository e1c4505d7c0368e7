/*
 * Builds a form whose single tab holds a BrowserTabUserControl opened on page.html beside the
 * executable, with its context menu enabled. The top bar's buttons call the control's navigation
 * methods, and the control's events feed the address box and the message list.
 */
using System;
using System.IO;
using System.Windows.Forms;
using selbeLia.WinForms;

/// <summary>
/// A host program: one tab holding a BrowserTabUserControl, an address bar driving it and a list of
/// the messages and load errors that it raises.
/// </summary>
internal static class Program
{
	[STAThread]
	private static void Main()
	{
		var form = new Form { Text = "selbeLia example", Width = 800, Height = 600 };
		var browserTab = new BrowserTabUserControl(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "page.html"), true, "Print", "Copy", "Paste");
		browserTab.Dock = DockStyle.Fill;
		browserTab.DeviceList = "iPhone 15;iPad Air";
		browserTab.Jailbreaked = false;
		var messages = new ListBox { Dock = DockStyle.Bottom, Height = 120 };
		browserTab.NewMessage += message => messages.Items.Add("Message: " + message);
		browserTab.NavigateError += (sender, e) => messages.Items.Add("Error: " + e.FailedUrl + ": " + e.ErrorText);
		var addressBox = new TextBox { Dock = DockStyle.Fill };
		// Puts each navigated URL back into the box, so it shows the loaded page rather than what
		// was typed.
		browserTab.WebNavigated += (sender, e) => addressBox.Text = e.Url;
		var bar = new Panel { Dock = DockStyle.Top, Height = 28 };
		bar.Controls.Add(addressBox);
		void AddButton(string text, Action click)
		{
			var button = new Button { Text = text, Dock = DockStyle.Right };
			button.Click += (sender, e) => click();
			bar.Controls.Add(button);
		}
		AddButton("Go", () => browserTab.Navigate(addressBox.Text));
		AddButton("Back", browserTab.Back);
		AddButton("Forward", browserTab.Forward);
		AddButton("Reload", browserTab.Reload);
		var tabs = new TabControl { Dock = DockStyle.Fill };
		tabs.TabPages.Add(new TabPage());
		tabs.TabPages[0].Controls.Add(browserTab);
		// Docking runs from the last added control to the first. So messages and bar take the
		// bottom and top edges before tabs fills the rest. In the bar, the buttons dock right
		// before the box fills, giving box, Go, Back, Forward, Reload from left to right.
		form.Controls.Add(tabs);
		form.Controls.Add(bar);
		form.Controls.Add(messages);
		Application.Run(form);
	}
}
