using System;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.Search;

namespace Welririx.Billing
{
    /// <summary>
    /// This class is used to display the bill number search popup screen.
    /// </summary>
    public class TransactionLookupBillNumberPopupApplet : SearchApplet
    {
        //**********************************************************************
        // <summary>
        //      Defines the constants.  These moniker constants always will be
        //      used throughout the applet to refer to the specific dependency.
        // </summary>
        // <remarks>
        //      You should set the moniker constant values to the desired
        //      type of "Welririx.Staging.Product.Base" or
        //      "Welririx.Staging.Product.Base.Family".
        // </remarks>
        //**********************************************************************

        #region constants

        private const String m_PAGE = "/TransactionLookupBillNumberPopup.ascx";
        private const String m_TRANSACTIONLOOKUPBILLTYPEMoniker = "Welririx.Billing.TransactionLookupBillTypePopupApplet";
        /// <summary>
        /// The state key is named "BillKey", but it holds the bill number text passed in by the
        /// caller.
        /// </summary>
        private const String m_STATE_BillNumber = "BillKey";

        #endregion const


        //**********************************************************************
        // Define structure for result codes of this applet

        //**********************************************************************

        #region Result Codes

        public struct ResultCodesApplet
        {
            public static Int64 NULLComponent = 0;
            public static Int64 NOTFOUNDControl = 1;
        }//end of ResultCodesApplet structure

        #endregion Result Codes


        //**********************************************************************
        // <summary>
        //      Constructor of this Applet
        // </summary>
        //**********************************************************************

        #region constructor

        /// <summary>
        /// Constructor of the TransactionLookupBillNumberPopupApplet class
        /// </summary>
        public TransactionLookupBillNumberPopupApplet()
        { }

        #endregion constructor

        //**********************************************************************

        #region Overrides

        /// <summary>
        /// Override CleanUpStateSettings();
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            // Clears the bill number passed in, so that text is not carried into the next time the
            // popup opens.
            this.ClearStateValue(m_STATE_BillNumber);
        }

        /// <summary>
        /// Gets the full URL path to the ASCX control.
        /// </summary>
        protected override string PageUrl
        {
            get
            {
                return base.PagePath + m_PAGE;
            }
        }//end of PageUrl

        #endregion Overrides

        //**********************************************************************
        /// <summary>
        /// This method invokes the view.
        /// </summary>
        public Result InitView(string p_sBillNumber)
        {
            Result l_oRet = Result.Success;

            DefaultTitle = "Bill Number";
            // The value is stored in state because it is applied only later, in InitialLoad, once
            // the controls exist.
            SaveStateValue(m_STATE_BillNumber, p_sBillNumber);

            // The first true selects popup mode; the parameterless overload uses the same mode
            // without a starting value.
            l_oRet += base.InitView(true, true, this.PageUrl);

            return l_oRet;
        }

        /// <summary>
        /// This method invokes the view.
        /// </summary>
        public override Result InitView()
        {
            Result l_oRet = Result.Success;

            l_oRet += base.InitView(true, true, this.PageUrl);

            return l_oRet;
        }//end of InitView()
        //**********************************************************************

        public override Result ClearForm()
        {
            Result l_oRet = Result.Success;

            l_oRet += base.ClearForm();

            return l_oRet;
        }

        //**********************************************************************
        /// <summary>
        /// Gets call initial load.
        /// </summary>
        /// <returns></returns>
        protected override Result InitialLoad()
        {
            Result l_oRet = Result.Success;

            Object tmpStateBillNumber = GetStateValue(m_STATE_BillNumber);
            if (tmpStateBillNumber != null)
            {
                String l_sBillNumber = Converter.CastToString(tmpStateBillNumber);

                // The explicit cast throws if a control of another type has this ID; a missing
                // control only skips the prefill.
                EditBox l_oSearchEdit_ebBillNumber = (EditBox)FindControl("SearchEdit_ebBillNumber");
                if (l_oSearchEdit_ebBillNumber != null)
                {
                    l_oSearchEdit_ebBillNumber.Text = l_sBillNumber;
                }
            }

            l_oRet += base.InitialLoad();

            return l_oRet;
        }//end of InitialLoad()
        //**********************************************************************

        /// <summary>
        /// This method is for data searching
        /// </summary>
        /// <returns>Result</returns>
        public override Result PerformSearch()
        {
            Result l_oRet = Result.Success;

            DBOperativeCollection l_oWhere = new DBOperativeCollection();	// create an collection object

            Object l_oBillNumber = GetControlValueContaining("SearchEdit_ebBillNumber");
            // An empty box adds no condition, so with every box empty every bill is listed.
            if ((l_oBillNumber != null) && (!Converter.CastToString(l_oBillNumber).Equals(NullDefault.StringDefault)))
            {
                l_oWhere.Add(new IDOperativeByCommonID("Billing",
                                                          "Bill.BillNumber",
                                                           ComparisonOperator.Equal,
                                                        Converter.CastToString(l_oBillNumber)));
            }

            Object l_oBillType = GetControlValueContaining("SearchEdit_ebBillType");
            if ((l_oBillType != null) && (!Converter.CastToString(l_oBillType).Equals(NullDefault.StringDefault)))
            {
                l_oWhere.Add(new IDOperativeByCommonID("Billing",
                                                          "Bill.BillType.BillType",
                                                           ComparisonOperator.Equal,
                                                        Converter.CastToString(l_oBillType)));
            }

            Object l_oBillRunNumber = GetControlValueContaining("SearchEdit_ebBillRunNumber");
            if ((l_oBillRunNumber != null) && (!Converter.CastToString(l_oBillRunNumber).Equals(NullDefault.StringDefault)))
            {
                l_oWhere.Add(new IDOperativeByCommonID("Billing",
                                                          "Bill.BillRunNumber",
                                                           ComparisonOperator.Equal,
                                                        Converter.CastToString(l_oBillRunNumber)));
            }


            // A fresh filter set is always used and substitution is off.
            l_oRet += base.PerformSearch(l_oWhere, false);

            return l_oRet;
        }

        public Result OnClickBillTypePopup()
        {
            Result l_oRet = Result.Success;

            String l_sBillType = Converter.CastToString(GetControlValueContaining("ebBillType"));
            l_oRet += CallChildApplet(m_TRANSACTIONLOOKUPBILLTYPEMoniker,
                    new EventDelegate(OnBillTypePopupClose), l_sBillType);

            return l_oRet;
        }
        public Result OnBillTypePopupClose(params Object[] p_GridState)
        {
            Result l_oRet = Result.Success;
            // get the selected row
            if (p_GridState != null && p_GridState.Length > 0)
            {
                GridState l_oSelGrid = (GridState)p_GridState[0];
                if (l_oSelGrid.SelectedRows.Count > 0)
                {
                    String l_sBillType = Converter.CastToString(l_oSelGrid.SelectedRows[0].Cells["BillType.BillType"].Value);

                    // transfer info to Bill Type Edit Box
                    l_oRet += base.SetControlValueContaining("ebBillType", l_sBillType);
                }
            }


            return l_oRet;
        }
    }
}
