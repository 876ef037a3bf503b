// Stand-in of the Welririx web framework's applet base, its host and its controls: only what src/ calls.
namespace Welririx.UI.Web
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Welririx.Core;
	using Welririx.Core.Business;

	public enum PageValidationMode { None, DataEntry }

	public class CmdSetInternalButtonDisabled
	{
		private readonly string m_Button;

		public CmdSetInternalButtonDisabled(string control, string button, bool disabled)
		{
			m_Button = control + "." + button;
			Disabled = disabled;
		}

		public bool Disabled { get; }
		public override string ToString() => $"SetInternalButtonDisabled {m_Button} {Disabled}";
	}

	public abstract class VisualApplet
	{
		private readonly Dictionary<string, object> m_State = new Dictionary<string, object>();

		public CompList CompList { get; } = new CompList();
		public Controls.Page Page { get; } = new Controls.Page();
		public PageValidationMode PageValidationMode { get; set; }
		public bool IsClean { get; set; }
		public string TabTitle { get; private set; }
		public string ViewPage { get; private set; }
		public List<string> MessageBoxes { get; } = new List<string>();

		protected abstract string PageUrl { get; }
		protected string PagePath => AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');

		// The host's part: open runs the applet's start steps in order, close clears its state.
		public Result Open() => SetDefaultValues() + InitView() + InitialLoad();
		public void Close() => CleanUpStateSettings();

		public abstract Result InitView();
		public virtual Result DefaultSaveRule() => Result.Success;
		protected virtual Result SetDefaultValues() => Result.Success;
		protected virtual Result InitialLoad() => Result.Success;
		protected virtual void CleanUpStateSettings() => m_State.Clear();

		protected Result SetViewPage(string url)
		{
			if (!File.Exists(Path.Combine(PagePath, Path.GetFileName(url))))
				return new Result(this, 1, ResultSeverity.Error, "Page not found: " + url);
			ViewPage = url;
			return Result.Success;
		}

		protected Result SetViewTabTitle(string title)
		{
			TabTitle = title;
			return Result.Success;
		}

		protected Result OpenMessageBox(string text)
		{
			MessageBoxes.Add(text);
			return Result.Success;
		}

		public object GetStateValue(string key) => m_State.TryGetValue(key, out object value) ? value : null;
		protected void SaveStateValue(string key, object value) => m_State[key] = value;
		protected void ClearStateValue(string key) => m_State.Remove(key);
	}
}

namespace Welririx.UI.Web.Controls
{
	using System.Collections.Generic;
	using Welririx.Core;

	public class Page : System.Web.UI.Page
	{
		public List<object> Commands { get; } = new List<object>();

		// Queues the command for the browser.
		public Result AddCommand(object command)
		{
			Commands.Add(command);
			return Result.Success;
		}
	}

	public class EditBox : System.Web.UI.WebControls.TextBox { }
	public class Button : System.Web.UI.WebControls.Button { }
	public class Label : System.Web.UI.WebControls.Label { }
	public class GroupArea : System.Web.UI.WebControls.Panel { }
	public class NavigationBar : System.Web.UI.WebControls.Panel { }
}
