/*
 * Drives the transaction lookup search screen on top of SearchApplet: it points the base class at
 * TransactionLookup.ascx, registers an AccountTransaction component in SetDefaultValues, and
 * strips the designation entries with values 3 and 5 on first load. PerformSearch reads the page's
 * filter controls, turns each filled one into an equality or range condition on an
 * AccountTransaction path in the Billing family, and hands the collection to the base search.
 * Click handlers open child applets by moniker: popups whose close callbacks copy a chosen account
 * number, bill number or bill type into the filter boxes, and viewers for the grid's selected row
 * whose return reruns the search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.Search;

namespace Welririx.Billing
{
    /// <summary>
    /// This class is used to display the transaction applet starting point screen.
    /// </summary>
    public class TransactionLookupApplet : SearchApplet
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

        private const string m_ACCOUNTTRANSACTIONMoniker = "Welririx.Billing.AccountTransaction";
        /// <summary>
        /// Each moniker names the child applet that CallChildApplet opens from one of the click
        /// handlers below, paired with the callback that runs when that applet closes.
        /// </summary>
        private const string m_TRANSACTIONLOOKUPBILLNUMBERMoniker = "Welririx.Billing.TransactionLookupBillNumberPopupApplet";
        private const string m_TRANSACTIONINFOVIEWERMoniker = "Welririx.Billing.TransactionInfoViewerApplet";
        private const string m_PAYMENTAPPLETACCOUNTNUMBERMoniker = "Welririx.Billing.AccountNumberPopupApplet";
        private const string m_TRANSACTIONLOOKUPBILLTYPEMoniker = "Welririx.Billing.TransactionLookupBillTypePopupApplet";
        private const string m_ACCOUNTINFOVIEWERMoniker = "Welririx.Billing.AccountInformationViewerApplet";
        private const string m_BILLINFOVIEWERMoniker = "Welririx.Billing.BillInfoViewerApplet";

        /// <summary>
        /// Appended to the base PagePath by PageUrl; the leading slash is what separates the two
        /// parts.
        /// </summary>
        private const String m_PAGE = "/TransactionLookup.ascx";

        #endregion const

        //**********************************************************************
        // Define structure for result codes of this applet
        
        //**********************************************************************

        #region Result Codes

        public struct ResultCodesApplet
        {
            /// <summary>
            /// Codes passed to the Result constructor to identify which failure occurred; they are
            /// static fields, not constants.
            /// </summary>
            public static Int64 NOMEMORYAllocation = 0;
            public static Int64 NOTFOUNDControl = 1;
            public static Int64 UNABLETOREADResourceFile = 2;
            public static Int64 FAILEDOperation = 3;
            public static Int64 ComponentIsNullFromCompList = 4;
        }//end of ResultCodesApplet structure

        #endregion Result Codes
        /// <summary>
        /// Product family passed as the first argument of every search condition built in
        /// PerformSearch.
        /// </summary>
        private String m_PRODUCTFAMILY = "Billing";
        
        //**********************************************************************
        // <summary>
        //      Constructor of this Applet
        // </summary>
        //**********************************************************************

        #region constructor

        /// <summary>
        /// Constructor of the TransactionLookupApplet class
        /// </summary>
        public TransactionLookupApplet()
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
        }
        //**********************************************************************

        /// <summary>
        /// Gets the full URL path to the ASCX control.
        /// </summary>
        protected override string PageUrl
        {
            get
            {
                // For example, a PagePath of /Billing gives /Billing/TransactionLookup.ascx.
                return base.PagePath + m_PAGE;
            }
        }//end of PageUrl

        //**********************************************************************

        /// <summary>
        /// This method is for setting default values
        /// </summary>
        /// <returns>Result</returns>
        protected override Result SetDefaultValues()
        {
            Result l_oRet = Result.Success;

            // Base defaults are set first, and the component below is added after them.
            l_oRet += base.SetDefaultValues();

            // Registers the AccountTransaction component in CompList under the name
            // AccountTransaction, the same prefix the search paths in PerformSearch start with.
            base.CompList.Add(NewComponent(m_ACCOUNTTRANSACTIONMoniker), "AccountTransaction");

            return l_oRet;
        }//end of SetDefaultValues()

        //**********************************************************************

        /// <summary>
        /// This method invokes the view.
        /// </summary>
        public override Result InitView()
        {
            Result l_oRet = Result.Success;

            // The result of the base call is accumulated onto l_oRet.
            l_oRet += base.InitView(false, this.PageUrl);

            return l_oRet;
        }//end of InitView()
        #endregion

        //**********************************************************************
        /// <summary>
        /// Performs initial looding functions when page is displayed for the first time.
        /// </summary>
        /// <returns>Result</returns>
        protected override Result InitialLoad()
        {
            Result l_oRet = Result.Success;
            // A missing drop-down skips the trimming and the base initial load still runs.
            DropDownBox ddbTransactionDesignation = FindControl<DropDownBox>("SearchCombo_ddbTransactionDesignation");
            if (ddbTransactionDesignation != null)
            {
                // The matches are copied into a list first because removing items from Items while
                // enumerating that same collection would break the enumeration.
                List<DropDownItem> itemsToRemove = (from item in ddbTransactionDesignation.Items.Cast<DropDownItem>()
                                               where item.Value == "3" || item.Value == "5"
                                               select item).
                                               ToList<DropDownItem>();

                // Every item with value 3 or 5 is removed, so duplicates of those values go too.
                foreach (DropDownItem itemToRemove in itemsToRemove)
                {
                    ddbTransactionDesignation.Items.Remove(itemToRemove);
                }
            }
            // Trimming runs before the base initial load, so the base class works with the reduced
            // list.
            l_oRet += base.InitialLoad();
            return l_oRet;
        }//end of InitialLoad()

        /// <summary>
        /// This method is for data searching
        /// </summary>
        /// <returns>Result</returns>
        protected override Result PerformSearch(DBOperativeCollection dbWhere, Boolean substitute)
        {
            Result l_oRet = Result.Success;

            // When validation fails no conditions are built, no search runs, and l_oRet is still
            // Success.
            if (ValidatePageControls())
            {
                String l_sSystem = NullDefault.StringDefault;
                TransactionDesignator l_eTransactionDesignator = TransactionDesignator.None;
                TransactionType l_eTransactionType = TransactionType.None;

                Object l_oTransactionDesignation = GetControlValueContaining("ddbTransactionDesignation");
                String l_sTransactionDesignator = Converter.CastToString(l_oTransactionDesignation);
                // Enum.Parse accepts either a member name or its numeric text; text that matches
                // neither, or empty text, throws instead of returning a Result.
                l_eTransactionDesignator = (TransactionDesignator)Enum.Parse(typeof(TransactionDesignator), l_sTransactionDesignator);

                Object l_oTransactionType = GetControlValueContaining("ddbTransactionType");
                String l_sTransactionType = Converter.CastToString(l_oTransactionType);
                l_eTransactionType = (TransactionType)Enum.Parse(typeof(TransactionType), l_sTransactionType);


                if (l_oRet.IsSuccess)
                {
                    // The check box value is read as text; a missing control records a
                    // NOTFOUNDControl error, which stops the search at the next success check.
                    Object l_oIncludeSysTransaction = GetControlValueContaining("chkIncludeSystemTransactions");
                    if (l_oIncludeSysTransaction != null)
                    {
                        l_sSystem = Converter.CastToString(l_oIncludeSysTransaction);
                    }
                    else
                    {
                        l_oRet += new Result(this,
                            ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error,
                            "Unable to find control " + "chkIncludeSystemTransactions" + " in PerformSearch().");
                    }

                    if (l_oRet.IsSuccess)
                    {
                        // Any collection passed in is replaced here, so only the conditions built
                        // below reach the base search.
                        dbWhere = new DBOperativeCollection();	// create an collection object

                        // Only the exact text False hides internal transactions by requiring
                        // IsInternal to be N; any other text, including True, leaves internal
                        // transactions in.
                        if (l_sSystem.Equals("False"))
                        {
                            dbWhere.Add(new IDOperativeByCommonID(m_PRODUCTFAMILY,
                                   "AccountTransaction.IsInternal",
                                   ComparisonOperator.Equal,
                                   "N"));
                        }

                        // None means no filter on type, so only a chosen type adds a condition,
                        // compared as its integer value.
                        if (l_eTransactionType != TransactionType.None)
                        {
                            dbWhere.Add(new IDOperativeByCommonID(m_PRODUCTFAMILY,
                                                              "AccountTransaction.TransactionType",
                                                              ComparisonOperator.Equal,
                                                              (Int32)l_eTransactionType));
                        }
                        if (l_eTransactionDesignator != TransactionDesignator.None)
                        {
                            dbWhere.Add(new IDOperativeByCommonID(m_PRODUCTFAMILY,
                                                              "AccountTransaction.TransactionDesignator",
                                                              ComparisonOperator.Equal,
                                                              (Int32)l_eTransactionDesignator));
                        }
                        // Both bounds go through CastToLong, and a bound equal to
                        // NullDefault.IntDefault adds no condition.
                        Int64 l_oFromTransaction = Converter.CastToLong(GetControlValueContaining("ebTransactionFrom"));

                        Int64 l_oToTransaction = Converter.CastToLong(GetControlValueContaining("ebTransactionTo"));

                        // The two bounds form an inclusive range on TransactionNumber: From 100
                        // and To 200 keep 100 and 200 as well as everything between; a single
                        // filled bound gives an open-ended range.
                        if (l_oFromTransaction != NullDefault.IntDefault)
                        {
                            dbWhere.Add(new IDOperativeByCommonID(m_PRODUCTFAMILY,
                                                              "AccountTransaction.TransactionNumber",
                                                              ComparisonOperator.GreaterThanEqual,
                                                              l_oFromTransaction));

                        }

                        if (l_oToTransaction != NullDefault.IntDefault)
                        {
                            dbWhere.Add(new IDOperativeByCommonID(m_PRODUCTFAMILY,
                                                              "AccountTransaction.TransactionNumber",
                                                              ComparisonOperator.LessThanEqual,
                                                              l_oToTransaction));

                        }

                        // The direct casts require each date box to return a boxed DateTime; a
                        // null or other type throws here.
                        DateTime l_oFromDate = (DateTime)GetControlValueContaining("ebTransactionDateFrom");

                        DateTime l_oToDate = (DateTime)GetControlValueContaining("ebTransactionDateTo");

                        // Each non-empty date is written back into its box; the To date is written
                        // only if the From write succeeded.
                        if (l_oFromDate != NullDefault.DateTimeDefault)
                        {
                            l_oRet += base.SetControlValueContaining("ebTransactionDateFrom", l_oFromDate);

                        }

                        if (l_oRet.IsSuccess && l_oToDate != NullDefault.DateTimeDefault)
                        {
                            l_oRet += base.SetControlValueContaining("ebTransactionDateTo", l_oToDate);

                        }

                        // These date conditions depend only on the values read, not on whether the
                        // write-backs above succeeded.
                        if (l_oFromDate != NullDefault.DateTimeDefault)
                        {
                            dbWhere.Add(new IDOperativeByCommonID(m_PRODUCTFAMILY,
                                                              "AccountTransaction.TransactionDateTime",
                                                              ComparisonOperator.GreaterThanEqual,
                                                              l_oFromDate));

                        }
                        if (l_oToDate != NullDefault.DateTimeDefault)
                        {
                            // A To date with no time part, 00:00:00, is moved to 23:59:59 of the
                            // same day so that whole day is included; a To date with a time, such
                            // as 14:30, is used as given.
                            dbWhere.Add(new IDOperativeByCommonID(m_PRODUCTFAMILY,
                                                              "AccountTransaction.TransactionDateTime",
                                                              ComparisonOperator.LessThanEqual,
                                                              l_oToDate.TimeOfDay == TimeSpan.Zero ? l_oToDate.AddDays(1).AddSeconds(-1) : l_oToDate));

                        }

                        // Bill number, bill type and account number are compared as text, and a
                        // value equal to NullDefault.StringDefault adds no condition.
                        String l_oBillNumber = Converter.CastToString(GetControlValueContaining("ebBillNumber"));
                        String l_oBillType = Converter.CastToString(GetControlValueContaining("ebBillType"));
                        String l_oAcctNumber = Converter.CastToString(GetControlValueContaining("ebAccountNumber"));

                        if (l_oBillNumber != NullDefault.StringDefault)
                        {
                            // The path goes from the transaction through its line item to the
                            // bill, so the match is on the bill number of that bill.
                            dbWhere.Add(new IDOperativeByCommonID(m_PRODUCTFAMILY,
                                                              "AccountTransaction.LineItem.Bill.BillNumber",
                                                              ComparisonOperator.Equal,
                                                              l_oBillNumber));

                        }
                        if (l_oBillType != NullDefault.StringDefault)
                        {
                            dbWhere.Add(new IDOperativeByCommonID(m_PRODUCTFAMILY,
                                                              "AccountTransaction.LineItem.Bill.BillType.BillType",
                                                              ComparisonOperator.Equal,
                                                              l_oBillType));

                        }
                        if (l_oAcctNumber != NullDefault.StringDefault)
                        {
                            dbWhere.Add(new IDOperativeByCommonID(m_PRODUCTFAMILY,
                                                              "AccountTransaction.Account.Number",
                                                              ComparisonOperator.Equal,
                                                              l_oAcctNumber));

                        }
                        // The base search result replaces l_oRet rather than adding to it, so
                        // results from the date write-backs are dropped here.
                        l_oRet = base.PerformSearch(dbWhere, substitute);
                    }
                }
            }
            return l_oRet;
        }

        public Result OnClickAccountNumberPopup()
        {
            Result l_oRet = Result.Success;

            // The current box text is handed to the popup; a null value is treated as a missing
            // control and no popup opens.
            Object l_oAcctNumber = GetControlValueContaining("ebAccountNumber");
            if (l_oAcctNumber != null)
            {
                string l_sAcctNumber = Converter.CastToString(l_oAcctNumber);
                // OnCloseAccountNumberPopup receives the popup's result when it closes.
                l_oRet += CallChildApplet(m_PAYMENTAPPLETACCOUNTNUMBERMoniker,
                    new EventDelegate(OnCloseAccountNumberPopup),
                        l_sAcctNumber);

            }
            else
            {
                l_oRet += new Result(this,
                                ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error,
                                "Unable to find control " + "ebAccountNumber" + " in OnClickAccountNumberPopup().");
            }
            return l_oRet;
        }

        public Result OnClickBillNumberPopup()
        {
            Result l_oRet = Result.Success;

            // The bill number popup stores this text in its state and places it in its own bill
            // number search box on first load.
            Object l_oBillNumber = GetControlValueContaining("ebBillNumber");
            if (l_oBillNumber != null)
            {
                l_oRet += CallChildApplet(m_TRANSACTIONLOOKUPBILLNUMBERMoniker,
                    new EventDelegate(OnCloseBillNumberPopup), Converter.CastToString(l_oBillNumber));
            }
            else
            {
                l_oRet += new Result(this,
                                ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error,
                                "Unable to find control " + "ebBillNumber" + " in OnClickBillNumberPopup().");
            }
            return l_oRet;

        }

        public Result OnClickBillTypePopup()
        {
            Result l_oRet = Result.Success;

            // Unlike the other popup handlers there is no null check; the value is converted to
            // text whatever it is.
            String l_sBillType = Converter.CastToString(GetControlValueContaining("ebBillType"));
            // OnCloseBillTypePopup copies the chosen bill type back into ebBillType.
            l_oRet += CallChildApplet(m_TRANSACTIONLOOKUPBILLTYPEMoniker,
                    new EventDelegate(OnCloseBillTypePopup), l_sBillType);

            return l_oRet;
        }

        public Result OnCloseBillTypePopup(params Object[] p_GridState)
        {
            Result l_oRet = Result.Success;
            // get the selected row
            if (p_GridState != null && p_GridState.Length > 0)
            {
                // The first argument is cast to GridState without a type check; a null or empty
                // argument list, or no selected row, leaves the box unchanged and returns Success.
                GridState l_oSelGrid = (GridState)p_GridState[0];
                if (l_oSelGrid.SelectedRows.Count > 0)
                {
                    // Only the first selected row is used, read from its BillType.BillType cell.
                    String l_sBillType = Converter.CastToString(l_oSelGrid.SelectedRows[0].Cells["BillType.BillType"].Value);

                    // transfer info to Bill Type Edit Box
                    l_oRet += base.SetControlValueContaining("ebBillType", l_sBillType);
                }
            }


            return l_oRet;
        }

        public Result OnClickTransactionNumber()
        {
            Result l_oRet = Result.Success;

            // The grid's value is cast to GridState; a null value records a NOTFOUNDControl error
            // and opens nothing.
            GridState l_oGridState = (GridState)GetControlValueContaining("grdTransactions");
            if (l_oGridState != null)
            {
                // Indexing element 0 requires at least one selected row.
                GridState.GridRow l_oGridRow = l_oGridState.SelectedRows[0];
                
                String l_sTransactionNumber = Converter.CastToString(l_oGridRow.Cells["AccountTransaction.TransactionNumber"].Value);
                // The transaction number is passed as text, and ReturnToTransactionLookup runs
                // when the viewer closes.
                l_oRet += CallChildApplet(m_TRANSACTIONINFOVIEWERMoniker,
                    new EventDelegate(ReturnToTransactionLookup), l_sTransactionNumber);
            }
            else
            {
                l_oRet += new Result(this,
                                ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error,
                                "Unable to find control " + "grdTransactions" + " in OnClickTransactionNumber().");
            }

            return l_oRet;
        }

        public Result ReturnToTransactionLookup(params Object[] obj)
        {
            Result l_oRet = Result.Success;

            // Reruns the search through the parameterless PerformSearch inherited from
            // SearchApplet; its result replaces l_oRet, and the arguments from the closing applet
            // are ignored.
            l_oRet = PerformSearch();

            return l_oRet;
        }

        public Result OnClickAccountNumber()
        {
            Result l_oRet = Result.Success;

            GridState l_oGridState = (GridState)GetControlValueContaining("grdTransactions");
            if (l_oGridState != null)
            {
                // Like the transaction number handler, this needs at least one selected row.
                GridState.GridRow l_oGridRow = l_oGridState.SelectedRows[0];

                // The account key is converted with CastToInt and passed to the viewer as an
                // Int32, not as text.
                Int32 l_iAccountKey = Converter.CastToInt(l_oGridRow.Cells["AccountTransaction.Account.AccountKey"].Value);
                l_oRet += CallChildApplet(m_ACCOUNTINFOVIEWERMoniker,
                    new EventDelegate(ReturnToTransactionLookup), l_iAccountKey);
            }
            else
            {
                l_oRet += new Result(this,
                                ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error,
                                "Unable to find control " + "grdTransactions" + " in OnClickAccountNumber().");
            }

            return l_oRet;
        }

        public Result OnClickBillNumber()
        {
            Result l_oRet = Result.Success;

            GridState l_oGridState = (GridState)GetControlValueContaining("grdTransactions");
            if (l_oGridState != null)
            {
                // This also needs at least one selected row.
                GridState.GridRow l_oGridRow = l_oGridState.SelectedRows[0];

                // The bill key comes from the line item's bill on the selected transaction row and
                // is passed as an Int32.
                Int32 l_iBillKey = Converter.CastToInt(l_oGridRow.Cells["AccountTransaction.LineItem.Bill.BillKey"].Value);
                l_oRet += CallChildApplet(m_BILLINFOVIEWERMoniker,
                    new EventDelegate(ReturnToTransactionLookup), l_iBillKey);
            }
            else
            {
                l_oRet += new Result(this,
                                ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error,
                                "Unable to find control " + "grdTransactions" + " in OnClickBillNumber().");
            }

            return l_oRet;
        }

        //**********************************************************************

        public Result OnCloseAccountNumberPopup(params Object[] p_GridState)
        {
            Result l_oRet = Result.Success;
            // get the selected row
            if (p_GridState != null && p_GridState.Length > 0)
            {
                // The type check means a first argument that is not a GridState is ignored rather
                // than throwing.
                if (p_GridState[0] is Welririx.UI.Web.Controls.GridState)
                {
                    GridState l_oSelGrid = (GridState)p_GridState[0];
                    if (l_oSelGrid.SelectedRows.Count > 0)
                    {
                        // The account number is read from the Account.Number cell of the first
                        // selected row and copied into ebAccountNumber.
                        String l_sAcctNumber = Converter.CastToString(l_oSelGrid.SelectedRows[0].Cells["Account.Number"].Value);

                        // transfer info to Account Number Edit Box
                        l_oRet += base.SetControlValueContaining("ebAccountNumber", l_sAcctNumber);
                    }
                }
            }

            return l_oRet;
        }//end of OnCloseAccountNumberPopup()

        //**********************************************************************

        public Result OnCloseBillNumberPopup(params Object[] p_GridState)
        {
            Result l_oRet = Result.Success;
            // get the selected row
            if (p_GridState != null && p_GridState.Length > 0)
            {
                // This handler casts the first argument without a type check, the same as the bill
                // type handler.
                GridState l_oSelGrid = (GridState)p_GridState[0];
                if (l_oSelGrid.SelectedRows.Count > 0)
                {
                    // The bill number is read from the Bill.BillNumber cell of the first selected
                    // row.
                    String l_sBillNumber = Converter.CastToString(l_oSelGrid.SelectedRows[0].Cells["Bill.BillNumber"].Value);

                    // transfer info to Bill Number Edit Box
                    l_oRet += base.SetControlValueContaining("ebBillNumber", l_sBillNumber);
                }
            }


            return l_oRet;
        }//end of OnCloseBillNumberPopup()

        //**********************************************************************

        private Result DisplayMessage(String p_sMsgID)
        {
            Result l_oRet = Result.Success;

            // The text starts as the ID and is passed by ref, so LoadLocalString can replace it
            // with the localized string.
            String l_sText = p_sMsgID;
            l_oRet += Welririx.Core.ServerApplication.Strings.LoadLocalString(ref l_sText, this, p_sMsgID);

            if (l_oRet.IsSuccess)
            {
                // The message box opens only when loading the string succeeded.
                l_oRet += base.OpenMessageBox(l_sText);
            }
            else
            {
                // On a failed load no box is shown and an UNABLETOREADResourceFile error is added.
                l_oRet += new Result(this,
                    ResultCodesApplet.UNABLETOREADResourceFile, ResultSeverity.Error,
                    "Unable to read resource file in DisplayMessage().");
            }

            return l_oRet;
        }

        //**********************************************************************

        /// <summary>
        /// Clears all data in all components
        /// </summary>
        /// <returns>Result</returns>
        public Result OnClickClear()
        {
            
            // Clearing is left entirely to the base class's default rule.
            return base.DefaultClearRule();
        }//end of OnClickClear 
    }
}
