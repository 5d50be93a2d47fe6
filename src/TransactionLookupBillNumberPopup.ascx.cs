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
    /// <summary>
    /// Code-behind for the bill number popup. The fields are matched by name from the popup applet.
    /// </summary>
    public class TransactionLookupBillNumberPopup : System.Web.UI.UserControl
    {
        protected Welririx.UI.Web.Controls.Grid grdBillNumber;
        protected Welririx.UI.Web.Controls.EditBox ebBillType;
        protected Welririx.UI.Web.Controls.EditBox ebBillNumber;
        protected Welririx.UI.Web.Controls.GridColumn gridColumn3;
        protected Welririx.UI.Web.Controls.EditBox ebBillRunNumber;
        protected Welririx.UI.Web.Controls.GridColumn gcBillRunNumber;
        protected Welririx.UI.Web.Controls.SearchGridLayout SearchGridLayout2;

        private void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The handler is attached before base.OnInit, the same as the other controls.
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
