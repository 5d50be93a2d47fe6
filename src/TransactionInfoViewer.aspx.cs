/*
 * Code-behind for the transaction info viewer page. It declares a user-control container, a
 * navigation bar and previous, next, spacer, print and close buttons, and sets the page's header
 * title.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Welririx.UI.Web.Controls;

namespace Welririx.Billing
{
	public class TransactionInfoViewer : InfoViewerPage
	{
		protected Welririx.UI.Web.Controls.UserControlContainer uccTransactionInfoViewer;
		protected Welririx.UI.Web.Controls.NavigationBar nbTransactionInfoViewer;

		protected Welririx.UI.Web.Controls.Button btnPrevious;
		protected Welririx.UI.Web.Controls.Button btnNext;
		protected Welririx.UI.Web.Controls.Button btnSpacer;
		protected Welririx.UI.Web.Controls.Button btnPrint;
		protected Welririx.UI.Web.Controls.Button btnClose;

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
			this.HeaderTitle = "Transaction InfoViewer";
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
