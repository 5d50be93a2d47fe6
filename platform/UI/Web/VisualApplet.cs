using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Web;
using System.Web.UI;
using Welririx.Core;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.UI.Web
{
	/// <summary>
	/// The controller behind a screen. It lives in the session, keeps its state, its components and
	/// the values of its controls, and runs the commands that its page posts back.
	/// </summary>
	public abstract class VisualApplet
	{
		#region Fields

		private readonly Hashtable m_State = new Hashtable();
		private readonly ComponentList m_CompList = new ComponentList();
		private readonly ViewContext m_VContext = new ViewContext();
		private readonly Hashtable m_FirstValues = new Hashtable();

		#endregion

		#region Properties

		/// <summary>
		/// The ID of this applet in its session, as in Applet.aspx?id=...
		/// </summary>
		public int AppletID { get; internal set; }

		public AppletRegistry Registry { get; internal set; }

		/// <summary>
		/// The applet that called this one, or null.
		/// </summary>
		public VisualApplet Parent { get; internal set; }

		/// <summary>
		/// What the parent runs when this applet closes.
		/// </summary>
		public EventDelegate OnClose { get; internal set; }

		/// <summary>
		/// The control tree of the current request: the loaded control, or the viewer page.
		/// </summary>
		public Control View { get; private set; }

		/// <summary>
		/// The title of the window.
		/// </summary>
		public string DefaultTitle { get; set; }

		/// <summary>
		/// True when the applet shows in a window of its own.
		/// </summary>
		public bool IsPopup { get; protected set; }

		/// <summary>
		/// The control that the host page loads, set by InitView.
		/// </summary>
		public string ViewUrl { get; protected set; }

		public ViewContext VContext
		{
			get { return m_VContext; }
		}

		protected ComponentList CompList
		{
			get { return m_CompList; }
		}

		/// <summary>
		/// The name of the request's user; no sign-in is built, so it may be empty.
		/// </summary>
		protected string CurrentUser
		{
			get
			{
				HttpContext context = HttpContext.Current;
				return context != null && context.User != null ? context.User.Identity.Name : Environment.UserName;
			}
		}

		/// <summary>
		/// The root of the site's pages.
		/// </summary>
		protected string PagePath
		{
			get { return "~"; }
		}

		/// <summary>
		/// The page or control of this applet.
		/// </summary>
		protected abstract string PageUrl { get; }

		#endregion

		#region Life cycle

		/// <summary>
		/// Creates the components; runs once, before InitView.
		/// </summary>
		protected virtual Result SetDefaultValues()
		{
			return Result.Success;
		}

		/// <summary>
		/// Gets the applet ready to show.
		/// </summary>
		public virtual Result InitView()
		{
			ViewUrl = PageUrl;
			return Result.Success;
		}

		/// <summary>
		/// Fills the view when it is shown.
		/// </summary>
		protected virtual Result InitialLoad()
		{
			return Result.Success;
		}

		/// <summary>
		/// Clears the state when the applet ends.
		/// </summary>
		protected virtual void CleanUpStateSettings()
		{
			m_State.Clear();
		}

		internal Result Start()
		{
			return SetDefaultValues();
		}

		/// <summary>
		/// Takes the control tree of the current request.
		/// </summary>
		public virtual void AttachView(Control p_oView)
		{
			View = p_oView;
		}

		/// <summary>
		/// A GET: InitialLoad, the held values into the controls, the controls into the values.
		/// </summary>
		public Result RunGet()
		{
			Result result = InitialLoad();
			PutControlValues();
			ReadControlValues();
			foreach (DictionaryEntry entry in VContext.ControlValues)
			{
				if (!m_FirstValues.Contains(entry.Key))
				{
					m_FirstValues[entry.Key] = entry.Value;
				}
			}
			result += ViewReady();
			PutControlValues();
			return result;
		}

		/// <summary>
		/// A postback: the controls into the values, the command, the values into the controls.
		/// </summary>
		public Result RunPostBack(string p_sCommand)
		{
			ReadControlValues();
			Result result = RunCommand(p_sCommand);
			PutControlValues();
			return result;
		}

		/// <summary>
		/// A request of a viewer page: InitialLoad renders the current record, then the command runs.
		/// </summary>
		public Result RunViewerRequest(string p_sCommand)
		{
			Result result = InitialLoad();
			result += RunCommand(p_sCommand);
			return result;
		}

		/// <summary>
		/// Runs after the values of a GET are read.
		/// </summary>
		protected virtual Result ViewReady()
		{
			return Result.Success;
		}

		/// <summary>
		/// Runs commands such as "PerformSearch" or "SelectRow(grdBills,2);Close", each a public
		/// method of the applet, separated by semicolons.
		/// </summary>
		public Result RunCommand(string p_sCommand)
		{
			Result result = Result.Success;
			foreach (string command in (p_sCommand ?? "").Split(';'))
			{
				string name = command.Trim();
				if (name.Length == 0)
				{
					continue;
				}
				string[] args = new string[0];
				int open = name.IndexOf('(');
				if (open > 0 && name.EndsWith(")"))
				{
					string list = name.Substring(open + 1, name.Length - open - 2);
					args = list.Length == 0 ? args : list.Split(',');
					name = name.Substring(0, open);
				}
				MethodInfo method = null;
				foreach (MethodInfo candidate in GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
				{
					if (candidate.Name == name && candidate.GetParameters().Length == args.Length && candidate.ReturnType == typeof(Result))
					{
						method = candidate;
					}
				}
				if (method == null)
				{
					return result + new Result(this, 1, ResultSeverity.Error, "No command " + name + ".");
				}
				ParameterInfo[] parameters = method.GetParameters();
				object[] values = new object[args.Length];
				for (int i = 0; i < args.Length; i++)
				{
					values[i] = Convert.ChangeType(args[i].Trim(), parameters[i].ParameterType, CultureInfo.InvariantCulture);
				}
				result += (Result)method.Invoke(this, values);
			}
			return result;
		}

		#endregion

		#region State and components

		protected void SaveStateValue(string p_sKey, object p_oValue)
		{
			m_State[p_sKey] = p_oValue;
		}

		protected object GetStateValue(string p_sKey)
		{
			return m_State[p_sKey];
		}

		protected void ClearStateValue(string p_sKey)
		{
			m_State.Remove(p_sKey);
		}

		/// <summary>
		/// Creates the component whose full class name is the moniker.
		/// </summary>
		protected object NewComponent(string p_sMoniker)
		{
			return ServerApplication.NewComponent(p_sMoniker, CurrentUser);
		}

		#endregion

		#region Controls

		/// <summary>
		/// The control of that ID anywhere in the view, or null.
		/// </summary>
		protected Control FindControl(string p_sID)
		{
			foreach (Control control in Walk(View))
			{
				if (control.ID == p_sID)
				{
					return control;
				}
			}
			return null;
		}

		protected T FindControl<T>(string p_sID) where T : Control
		{
			return FindControl(p_sID) as T;
		}

		/// <summary>
		/// The control and everything under it, in page order.
		/// </summary>
		protected static IEnumerable<Control> Walk(Control p_oRoot)
		{
			if (p_oRoot == null)
			{
				yield break;
			}
			yield return p_oRoot;
			foreach (Control child in p_oRoot.Controls)
			{
				foreach (Control control in Walk(child))
				{
					yield return control;
				}
			}
		}

		/// <summary>
		/// The value of the first control whose ID contains the text, or null.
		/// </summary>
		protected object GetControlValueContaining(string p_sText)
		{
			string key = KeyContaining(p_sText);
			return key == null ? null : VContext.ControlValues[key];
		}

		/// <summary>
		/// Sets the value of the first control whose ID contains the text; the control shows it when
		/// the request ends.
		/// </summary>
		protected Result SetControlValueContaining(string p_sText, object p_oValue)
		{
			string key = KeyContaining(p_sText);
			if (key == null)
			{
				return new Result(this, 1, ResultSeverity.Error, "No control containing " + p_sText + ".");
			}
			VContext.ControlValues[key] = p_oValue;
			return Result.Success;
		}

		private string KeyContaining(string p_sText)
		{
			foreach (string key in VContext.ControlValues.Keys)
			{
				if (key.Contains(p_sText))
				{
					return key;
				}
			}
			return null;
		}

		/// <summary>
		/// Reads the edit, drop-down and check boxes and the grids of the view into the values; a
		/// grid with nothing bound keeps the value held.
		/// </summary>
		private void ReadControlValues()
		{
			foreach (Control control in Walk(View))
			{
				EditBox editBox = control as EditBox;
				Grid grid = control as Grid;
				if (editBox != null)
				{
					VContext.ControlValues[control.ID] = editBox.Value;
				}
				else if (control is DropDownBox)
				{
					VContext.ControlValues[control.ID] = ((DropDownBox)control).SelectedValue;
				}
				else if (control is System.Web.UI.WebControls.CheckBox)
				{
					VContext.ControlValues[control.ID] = ((System.Web.UI.WebControls.CheckBox)control).Checked;
				}
				else if (grid != null && (grid.State != null || !VContext.ControlValues.Contains(control.ID)))
				{
					VContext.ControlValues[control.ID] = grid.State;
				}
			}
		}

		/// <summary>
		/// Puts the values held into their controls.
		/// </summary>
		private void PutControlValues()
		{
			foreach (Control control in Walk(View))
			{
				if (control.ID == null || !VContext.ControlValues.Contains(control.ID))
				{
					continue;
				}
				object value = VContext.ControlValues[control.ID];
				if (control is EditBox)
				{
					((EditBox)control).Value = value;
				}
				else if (control is DropDownBox)
				{
					((DropDownBox)control).SelectedValue = Converter.CastToString(value);
				}
				else if (control is System.Web.UI.WebControls.CheckBox)
				{
					((System.Web.UI.WebControls.CheckBox)control).Checked = Converter.StringToBoolean(Converter.CastToString(value));
				}
				else if (control is Grid)
				{
					((Grid)control).State = value as GridState;
				}
			}
		}

		/// <summary>
		/// False, with a message naming the box, when a date or number box does not parse.
		/// </summary>
		protected bool ValidatePageControls()
		{
			foreach (Control control in Walk(View))
			{
				EditBox editBox = control as EditBox;
				if (editBox != null && !editBox.IsValidValue)
				{
					OpenMessageBox(editBox.DisplayName + " is not a valid " + (editBox.Type == EditBoxType.Date ? "date." : "number."));
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Empties the edit boxes and unchecks the check boxes; a drop-down box goes back to the
		/// value it had when the view was first shown, and the grids keep their rows.
		/// </summary>
		public virtual Result ClearForm()
		{
			foreach (string key in new ArrayList(VContext.ControlValues.Keys))
			{
				Control control = FindControl(key);
				if (control is EditBox)
				{
					VContext.ControlValues[key] = ((EditBox)control).Type == EditBoxType.Date ? (object)NullDefault.DateTimeDefault : NullDefault.StringDefault;
				}
				else if (control is DropDownBox)
				{
					VContext.ControlValues[key] = m_FirstValues[key];
				}
				else if (control is System.Web.UI.WebControls.CheckBox)
				{
					VContext.ControlValues[key] = false;
				}
			}
			return Result.Success;
		}

		/// <summary>
		/// The clear of a screen that has no rule of its own: <see cref="ClearForm"/>.
		/// </summary>
		protected virtual Result DefaultClearRule()
		{
			return ClearForm();
		}

		/// <summary>
		/// Empties the container and loads the control at the URL into it.
		/// </summary>
		protected Result SwapView(string p_sContainerID, string p_sUrl)
		{
			Control container = FindControl(p_sContainerID);
			if (container == null)
			{
				return new Result(this, 1, ResultSeverity.Error, "No container " + p_sContainerID + ".");
			}
			container.Controls.Clear();
			container.Controls.Add(View.Page.LoadControl(p_sUrl));
			return Result.Success;
		}

		/// <summary>
		/// Selects one row of a grid; a command of its grid.
		/// </summary>
		public Result SelectRow(string p_sGridID, int p_iRow)
		{
			GridState state = VContext.ControlValues[p_sGridID] as GridState;
			if (state == null || p_iRow < 0 || p_iRow >= state.Rows.Count)
			{
				return new Result(this, 1, ResultSeverity.Error, "No row " + p_iRow + " in " + p_sGridID + ".");
			}
			state.SelectedRows.Clear();
			state.SelectedRows.Add(state.Rows[p_iRow]);
			return Result.Success;
		}

		#endregion

		#region Windows

		/// <summary>
		/// Shows a message in the browser.
		/// </summary>
		protected internal Result OpenMessageBox(string p_sText)
		{
			Registry.AddScript("alert(" + Quote(p_sText) + ");");
			return Result.Success;
		}

		/// <summary>
		/// Opens this applet's page at the URL in a window of its own.
		/// </summary>
		protected Result OpenWindow(string p_sUrl, int p_iWidth, int p_iHeight)
		{
			string url = (p_sUrl.StartsWith("~") ? p_sUrl.Substring(1) : p_sUrl).TrimStart('/');
			if (HttpContext.Current != null)
			{
				url = VirtualPathUtility.ToAbsolute("~/" + url);
			}
			IsPopup = true;
			Registry.AddScript("window.open(" + Quote(url + "?id=" + AppletID) + ", 'wx" + AppletID
				+ "', 'width=" + p_iWidth + ",height=" + p_iHeight + ",resizable=yes,scrollbars=yes');");
			return Result.Success;
		}

		/// <summary>
		/// Creates the child applet by moniker, runs its SetDefaultValues and the InitView overload
		/// that fits the arguments; <paramref name="p_oOnClose"/> runs when the child closes.
		/// </summary>
		protected Result CallChildApplet(string p_sMoniker, EventDelegate p_oOnClose, params object[] p_aArgs)
		{
			object[] args = p_aArgs ?? new object[0];
			VisualApplet child = NewComponent(p_sMoniker) as VisualApplet;
			if (child == null)
			{
				return new Result(this, 1, ResultSeverity.Error, "No applet " + p_sMoniker + ".");
			}
			MethodInfo method = null;
			int best = -1;
			foreach (MethodInfo candidate in child.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
			{
				ParameterInfo[] parameters = candidate.GetParameters();
				if (candidate.Name != "InitView" || parameters.Length != args.Length)
				{
					continue;
				}
				int exact = 0;
				for (int i = 0; i < args.Length && exact >= 0; i++)
				{
					Type type = parameters[i].ParameterType;
					if (args[i] == null ? type.IsValueType : !type.IsInstanceOfType(args[i]))
					{
						exact = -1;
					}
					else if (args[i] != null && args[i].GetType() == type)
					{
						exact++;
					}
				}
				if (exact > best)
				{
					best = exact;
					method = candidate;
				}
			}
			if (method == null)
			{
				return new Result(this, 1, ResultSeverity.Error, "No InitView of " + p_sMoniker + " fits its arguments.");
			}
			Registry.Add(child);
			child.Parent = this;
			child.OnClose = p_oOnClose;
			Result result = child.Start();
			if (result.IsSuccess)
			{
				result += (Result)method.Invoke(child, args);
			}
			if (!result.IsSuccess)
			{
				Registry.Remove(child);
			}
			return result;
		}

		/// <summary>
		/// Ends this applet and closes its window; the parent window then posts back
		/// ChildClosed, which runs the parent's delegate.
		/// </summary>
		public Result Close()
		{
			Registry.AddScript(Parent == null ? "window.close();"
				: "if (window.opener && !window.opener.closed && window.opener.__doPostBack) { window.opener.__doPostBack('', 'ChildClosed(" + AppletID + ")'); } window.close();");
			if (Parent == null)
			{
				End();
			}
			return Result.Success;
		}

		/// <summary>
		/// Runs when a child's window has closed: the child ends, and this applet's delegate for it
		/// runs with the child's grid states.
		/// </summary>
		public Result ChildClosed(int p_iAppletID)
		{
			VisualApplet child = Registry.Get(p_iAppletID);
			if (child == null || child.Parent != this)
			{
				return Result.Success;
			}
			List<object> states = new List<object>();
			foreach (object value in child.VContext.ControlValues.Values)
			{
				if (value is GridState)
				{
					states.Add(value);
				}
			}
			child.End();
			return child.OnClose == null ? Result.Success : child.OnClose(states.ToArray());
		}

		private void End()
		{
			CleanUpStateSettings();
			Registry.Remove(this);
		}

		private static string Quote(string p_sText)
		{
			return "'" + HttpUtility.JavaScriptStringEncode(p_sText) + "'";
		}

		#endregion
	}
}
