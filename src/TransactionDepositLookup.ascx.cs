/*
 * Code-behind for the deposit transaction lookup user control, which the lookup applet loads
 * through its page URL. It declares the filter boxes, the results grid and its key columns as
 * protected fields, so ASP.NET can bind the markup's controls to them. The applet reads and writes
 * these controls by name rather than through these fields.
 */
using System;
using System.Web.UI;

namespace Welririx.Billing
{
    public class TransactionDepositLookup : System.Web.UI.UserControl
    {
        protected Welririx.UI.Web.Controls.Label lbTransactionType;
        protected Welririx.UI.Web.Controls.NavigationBar navDepositTransactionLookuop;
        protected Welririx.UI.Web.Controls.DropDownBox ddbDepositTransactionType;
        protected Welririx.UI.Web.Controls.CheckBox chkDepositIncludeSystemTransactions;
        protected Welririx.UI.Web.Controls.EditBox ebDepositTransactionFrom;
        protected Welririx.UI.Web.Controls.EditBox ebDepositTransactionTo;
        protected Welririx.UI.Web.Controls.EditBox ebDepositTransactionDateFrom;
        protected Welririx.UI.Web.Controls.EditBox ebDepositTransactionDateTo;
        protected Welririx.UI.Web.Controls.GroupArea gaDepositTransactionInformation;
        protected Welririx.UI.Web.Controls.Grid grdDepositTransactions;
        protected Welririx.UI.Web.Controls.GroupArea gaDepositTransactionLookupResults;
        protected Welririx.UI.Web.Controls.EditBox ebBillNumber;
        protected Welririx.UI.Web.Controls.EditBox ebBillType;
        protected Welririx.UI.Web.Controls.EditBox ebAccountNumber;
        protected Welririx.UI.Web.Controls.GridColumn gcDepositAccountKey;
        protected Welririx.UI.Web.Controls.GridColumn gcDepositBillKey;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// Page_Load is empty; the search, the popups and the clearing are all handled by the
        /// applet, so this control has no logic of its own.
        /// </summary>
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
