// Stand-in for AxSHDocVw.AxWebBrowser, the ActiveX wrapper of Internet Explorer's
// WebBrowser control that Windows generates from shdocvw.dll. ActiveX does not run
// under Mono: this plain control shows the document at an address as read-only text.
using System.IO;

namespace AxSHDocVw
{
	public class AxWebBrowser : System.Windows.Forms.TextBox, System.ComponentModel.ISupportInitialize
	{
		public System.Windows.Forms.ContainerControl ContainingControl;
		public System.Windows.Forms.AxHost.State OcxState;

		public AxWebBrowser()
		{
			this.Multiline = true;
			this.ReadOnly = true;
			this.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.WordWrap = false;
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>
		/// Shows the text of the file at URL, read afresh.
		/// </summary>
		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			// Reads the file at once, unlike the real asynchronous navigation.
			this.Text = File.ReadAllText(URL);
		}
	}
}
