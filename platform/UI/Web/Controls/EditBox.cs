using System;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;

namespace Welririx.UI.Web.Controls
{
	/// <summary>
	/// A text box with a caption. A date box's value is a DateTime (DateTimeDefault when empty). With
	/// a command, a small button beside the box runs it, for the popups.
	/// </summary>
	public class EditBox : TextBox
	{
		private static readonly CultureInfo m_Culture = new CultureInfo("en-US");

		public EditBoxType Type { get; set; }

		public string Caption { get; set; }

		public string Command { get; set; }

		/// <summary>
		/// The caption, or the ID where there is none.
		/// </summary>
		public string DisplayName
		{
			get { return string.IsNullOrEmpty(Caption) ? ID : Caption; }
		}

		/// <summary>
		/// False for a date or number box whose text does not parse.
		/// </summary>
		public bool IsValidValue
		{
			get
			{
				DateTime date;
				decimal number;
				string text = Text.Trim();
				return text.Length == 0 || Type == EditBoxType.Text
					|| (Type == EditBoxType.Date && DateTime.TryParse(text, m_Culture, DateTimeStyles.None, out date))
					|| (Type == EditBoxType.Number && decimal.TryParse(text, NumberStyles.Number, m_Culture, out number));
			}
		}

		/// <summary>
		/// The text, or for a date box the date.
		/// </summary>
		public object Value
		{
			get
			{
				DateTime date;
				if (Type != EditBoxType.Date)
				{
					return Text;
				}
				return DateTime.TryParse(Text.Trim(), m_Culture, DateTimeStyles.None, out date) ? date : NullDefault.DateTimeDefault;
			}
			set
			{
				if (value is DateTime)
				{
					DateTime date = (DateTime)value;
					Text = date == NullDefault.DateTimeDefault ? ""
						: date.ToString(date.TimeOfDay == TimeSpan.Zero ? "MM/dd/yyyy" : "MM/dd/yyyy HH:mm:ss", m_Culture);
				}
				else
				{
					Text = Converter.CastToString(value);
				}
			}
		}

		protected override void Render(HtmlTextWriter writer)
		{
			if (!string.IsNullOrEmpty(Caption))
			{
				writer.Write("<label for=\"" + ClientID + "\">" + System.Web.HttpUtility.HtmlEncode(Caption) + "</label> ");
			}
			base.Render(writer);
			if (!string.IsNullOrEmpty(Command))
			{
				writer.Write(" <input type=\"button\" class=\"wx-pick\" value=\"...\" onclick=\"__doPostBack('', '" + Command + "')\" />");
			}
		}
	}
}
