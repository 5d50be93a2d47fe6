/*
 * Declares the server controls of the transaction lookup page as protected fields, so the markup's
 * controls with the same IDs bind to them, and hooks an empty Page_Load when the control
 * initializes. It holds no search logic; TransactionLookupApplet builds its page URL from this
 * control's file name and does the work.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Welririx.Core;
using Welririx.Search;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.Core.Data;
using Welririx.UI.Web.Events;

namespace Welririx.Billing
{    
    public class TransactionLookup : System.Web.UI.UserControl
    {
        /// <summary>
        /// The navigation bar, the filter inputs (bill, account, type, designation, system flag,
        /// number and date ranges) and the results grid are only declared here; nothing in this
        /// class reads or sets them.
        /// </summary>
        protected Welririx.UI.Web.Controls.NavigationBar navTransactionLookup;
        protected Welririx.UI.Web.Controls.EditBox ebBillNumber;
        protected Welririx.UI.Web.Controls.EditBox ebBillType;
        protected Welririx.UI.Web.Controls.EditBox ebAccountNumber;
        protected Welririx.UI.Web.Controls.Label lbTransactionType;
        protected Welririx.UI.Web.Controls.DropDownBox ddbTransactionType;
        protected Welririx.UI.Web.Controls.Label lbTransactionDesignation;
        protected Welririx.UI.Web.Controls.DropDownBox ddbTransactionDesignation;
        protected Welririx.UI.Web.Controls.CheckBox chkIncludeSystemTransactions;
        protected Welririx.UI.Web.Controls.EditBox ebTransactionFrom;
        protected Welririx.UI.Web.Controls.EditBox ebTransactionTo;
        protected Welririx.UI.Web.Controls.EditBox ebTransactionDateFrom;
        protected Welririx.UI.Web.Controls.EditBox ebTransactionDateTo;
        protected Welririx.UI.Web.Controls.GroupArea gaTransactionInformation;
        protected Welririx.UI.Web.Controls.Grid grdTransactions;
        protected Welririx.UI.Web.Controls.GroupArea gaTransactionLookupResults;
        
        private void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// InitializeComponent runs first so the Load handler is attached before base.OnInit and
        /// before the Load phase that follows.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            base.OnInit(e);
        }
        
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
    }
}
