/*
 * Declares the controls of the bill type popup as protected fields: a search grid with its columns
 * and layouts, plus bill type, description, effective-only and family filter inputs. It also hooks
 * an empty Page_Load while the control initializes. No search or selection logic lives in this
 * class.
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
    public class TransactionLookupBillTypePopup : System.Web.UI.UserControl
    {
        protected Welririx.UI.Web.Controls.Grid grdBillType;
        protected Welririx.UI.Web.Controls.GridColumn gcEffectiveDate;
        protected Welririx.UI.Web.Controls.GridColumn gcExpireDate;
        protected Welririx.UI.Web.Controls.GridColumn gcBillTypeFamily;
        protected Welririx.UI.Web.Controls.GridColumn gridColumn1;
        protected Welririx.UI.Web.Controls.SearchGridLayout SearchGridLayout2;
        protected Welririx.UI.Web.Controls.EditBox ebBillType;
        protected Welririx.UI.Web.Controls.EditBox ebDescription;
        protected Welririx.UI.Web.Controls.CheckBox ckEffectiveOnly;
        protected Welririx.UI.Web.Controls.DropDownBox ddBillingFamily;
        protected Welririx.UI.Web.Controls.Label lblFamily;
        protected Welririx.UI.Web.Controls.SearchGridLayout SearchGridLayout1;

        /// <summary>
        /// Does nothing; InitializeComponent attaches it to the Load event.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The Load handler is attached before base.OnInit runs, so it is in place before the Load
        /// phase.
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
