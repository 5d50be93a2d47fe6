/*
 * Code-behind for a user control holding a single group area, gaMain; it wires an empty Page_Load
 * in OnInit and has no other behaviour.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Welririx.Billing
{
	public class TransactionInformation : System.Web.UI.UserControl
	{
		protected Welririx.UI.Web.Controls.GroupArea gaMain;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
