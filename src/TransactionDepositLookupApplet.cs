/*
 * Runs the deposit transaction lookup screen as a search applet. PerformSearch reads the filter
 * controls of the TransactionDepositLookup user control, turns each filled-in filter into a
 * database condition and runs the base search. The OnClick...Popup handlers open child applets for
 * picking an account number, bill number or bill type, and the matching OnClose... handlers copy
 * the first selected row back into the filter box. Clicking a result row opens a transaction,
 * account or bill viewer with a key from that row, and OnClickClear resets the filters. Every step
 * adds its Result to a running total, and a control that cannot be found becomes an error Result.
 */
using System;
using System.Collections;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Search;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.Billing
{
    public class TransactionDepositLookupApplet : SearchApplet
    {
        #region Component Constants

        /// <summary>
        /// Component monikers; the applet creates components and opens child applets by these
        /// names.
        /// </summary>
        private const string m_DEPOSITTRANSACTIONMoniker = "Welririx.Billing.DepositTransaction";
        private const string m_TRANSACTIONLOOKUPBILLNUMBERMoniker = "Welririx.Billing.TransactionLookupBillNumberPopupApplet";
		private const string m_TRANSACTIONINFOVIEWERMoniker      = "Welririx.Billing.TransactionInfoViewerApplet";
		private const string m_PAYMENTAPPLETACCOUNTNUMBERMoniker = "Welririx.Billing.AccountNumberPopupApplet";
		private const string m_TRANSACTIONLOOKUPBILLTYPEMoniker = "Welririx.Billing.TransactionLookupBillTypePopupApplet";
		private const string m_ACCOUNTINFOVIEWERMoniker = "Welririx.Billing.AccountInformationViewerApplet";
		private const string m_BILLINFOVIEWERMoniker = "Welririx.Billing.BillInfoViewerApplet";

        #endregion

        protected override string PageUrl
        {
            get
            {
                // Joins the base page path with m_PAGE, so the applet renders the
                // TransactionDepositLookup user control whose controls PerformSearch reads.
                return base.PagePath + m_PAGE;
            }
        }

		private const string m_PAGE = "/TransactionDepositLookup.ascx";
        string m_PRODUCTFAMILY = "Billing";


        #region Class Constructors

        public TransactionDepositLookupApplet() : base()
        {
        }

        #endregion

        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
        }

        protected override Welririx.Core.Result SetDefaultValues()
        {
			Result l_result = Result.Success;
			l_result += base.SetDefaultValues();
			// Registers a single deposit transaction and a deposit transaction collection in
			// CompList under the names DepositTransaction and DepositTransactions, after the base
			// defaults have been added.
			base.CompList.Add(base.NewComponent(m_DEPOSITTRANSACTIONMoniker), "DepositTransaction");
			base.CompList.Add(base.NewComponent("Welririx.Billing.DepositTransactionCollection"), "DepositTransactions");
			return l_result;
        }

		public override Result InitView()
		{
			Result l_result = Result.Success;
			l_result += base.InitView(false, this.PageUrl);
			return l_result;
		}

        protected override Welririx.Core.Result InitialLoad()
        {
            Welririx.Core.Result l_result = Result.Success;
            l_result += base.InitialLoad();

            return l_result;
        }

        /// <summary>
        /// Builds the search criteria from the filter controls and hands them to the base search.
        /// Each filter adds one condition only when its control holds a non-default value, and all
        /// conditions go into one collection; the dbWhere passed in is replaced, not extended. If
        /// ValidatePageControls fails, no search runs and Success is returned. If either the
        /// checkbox or the type dropdown is missing, an error Result is returned without searching.
        /// </summary>
        protected override Welririx.Core.Result PerformSearch(Welririx.Core.Data.DBOperativeCollection dbWhere, bool substitute)
        {
            Welririx.Core.Result result = Result.Success;

            if (base.ValidatePageControls())
            {
                string sIncludeSystemTransaction = NullDefault.StringDefault;
                TransactionType eType = TransactionType.None;

                object controlValue = base.GetControlValueContaining("chkDepositIncludeSystemTransactions");

                //if include system transaction control was found
                if (controlValue != null)
                {
					sIncludeSystemTransaction = Converter.CastToString(controlValue);
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NOTFOUNDControl,
						ResultSeverity.Error, "Unable to find control chkDepositIncludeSystemTransactions in OnClickSearch().");
                }

                if (result.IsSuccess)
                {
                    controlValue = base.GetControlValueContaining("ddbDepositTransactionType");

                    //if transaction id was found
                    if (controlValue != null)
                    {
						string sType = Converter.CastToString(controlValue);

                        // Enum.Parse accepts a member name or a numeric string, so both "None" and
                        // "0", the values OnClickClear writes, parse. Text that is neither a
                        // member name nor a number throws rather than adding an error Result.
                        eType = (TransactionType)Enum.Parse(typeof(TransactionType), sType);
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.NOTFOUNDControl,
							ResultSeverity.Error, "Unable to find control ddbDepositTransactionType in OnClickSearch().");
                    }
                }

                if (result.IsSuccess)
                {
                    dbWhere = new DBOperativeCollection();

                    // Only the exact string "False" adds IsInternal = 'N'; any other value leaves
                    // system transactions in the results.
                    if (sIncludeSystemTransaction.Equals("False"))
                    {
                        dbWhere.Add(new IDOperativeByCommonID("Billing", "DepositTransaction.IsInternal",
                            ComparisonOperator.Equals, "N"));
                    }

                    // TransactionType.None means no type filter; any other member is compared by
                    // its integer value.
                    if (!eType.Equals(TransactionType.None))
                    {
                        dbWhere.Add(new IDOperativeByCommonID("Billing", "DepositTransaction.TransactionType",
							ComparisonOperator.Equals, (int)eType));
                    }

					long lTransFrom = Converter.CastToLong(base.GetControlValueContaining("ebDepositTransactionFrom"));
					long lTransTo = Converter.CastToLong(base.GetControlValueContaining("ebDepositTransactionTo"));

                    // A value equal to NullDefault.LongDefault marks an empty box. With both
                    // bounds set the range is inclusive, e.g. From 100 and To 250 give numbers 100
                    // through 250.
                    if (lTransFrom != NullDefault.LongDefault)
                    {
                        dbWhere.Add(new IDOperativeByCommonID("Billing", "DepositTransaction.DepositTransactionNumber",
                            ComparisonOperator.GreaterThanOrEqualTo, lTransFrom));
                    }

                    if (lTransTo != NullDefault.LongDefault)
                    {
                        dbWhere.Add(new IDOperativeByCommonID("Billing", "DepositTransaction.DepositTransactionNumber",
                            ComparisonOperator.LessThanOrEqualTo, lTransTo));
                    }


                    // The cast needs the controls to hold DateTime values; casting a null to
                    // DateTime throws instead of giving NullDefault.DateTimeDefault.
                    DateTime dtDateFrom = (DateTime)base.GetControlValueContaining("ebDepositTransactionDateFrom");
                    DateTime dtDateTo = (DateTime)base.GetControlValueContaining("ebDepositTransactionDateTo");

                    // Writes each entered date back into its edit box; the To date is only written
                    // if the From write succeeded.
                    if (dtDateFrom != NullDefault.DateTimeDefault)
                    {
                        result += base.SetControlValueContaining("ebDepositTransactionDateFrom", dtDateFrom);
                    }
                    if (result.IsSuccess && dtDateTo != NullDefault.DateTimeDefault)
                    {
                        result += base.SetControlValueContaining("ebDepositTransactionDateTo", dtDateTo);
                    }

                    if (dtDateFrom != NullDefault.DateTimeDefault)
                    {
                        dbWhere.Add(new IDOperativeByCommonID("Billing", "DepositTransaction.TransactionDateTime",
                            ComparisonOperator.GreaterThanOrEqualTo, dtDateFrom));
                    }
                    // The end date is inclusive; an end value with no time part takes in the whole
                    // of that day.
                    if (dtDateTo != NullDefault.DateTimeDefault)
                    {
                        // For example, a To value at 00:00:00 becomes 23:59:59 on that day, while
                        // a To value at 14:30 is used as entered.
                        dbWhere.Add(new IDOperativeByCommonID("Billing", "DepositTransaction.TransactionDateTime",
                            ComparisonOperator.LessThanOrEqualTo, dtDateTo.TimeOfDay == TimeSpan.Zero ? dtDateTo.AddDays(1).AddSeconds(-1) : dtDateTo));
                    }
                    string strBillNumber = Converter.CastToString(base.GetControlValueContaining("ebBillNumber"));
                    string strBillType = Converter.CastToString(base.GetControlValueContaining("ebBillType"));
                    string strAccountNumber = Converter.CastToString(base.GetControlValueContaining("ebAccountNumber"));

                    // Bill number, bill type and account number use BeginsWith, so "12" matches
                    // "12", "120" and "1299". Each filter is skipped when its text equals
                    // NullDefault.StringDefault.
                    if (strBillNumber != NullDefault.StringDefault)
                    {
                        dbWhere.Add(new IDOperativeByCommonID("Billing", "DepositTransaction.LineItem.Bill.BillNumber",
                            ComparisonOperator.BeginsWith, strBillNumber));
                    }
                    if (strBillType != NullDefault.StringDefault)
                    {
                        dbWhere.Add(new IDOperativeByCommonID("Billing", "DepositTransaction.LineItem.Bill.BillType.BillType",
                            ComparisonOperator.BeginsWith, strBillType));
                    }
                    if (strAccountNumber != NullDefault.StringDefault)
                    {
                        dbWhere.Add(new IDOperativeByCommonID("Billing", "DepositTransaction.Account.Number",
                            ComparisonOperator.BeginsWith, strAccountNumber));
                    }
                    // Assignment, not +=, so this Result replaces the one gathered from the date
                    // write-backs.
                    result = base.PerformSearch(dbWhere, substitute);
                }
            }
            return result;
        }


		/// <summary>
		/// Allow user to do search for account
		/// </summary>
		/// <returns></returns>
		public Welririx.Core.Result OnClickAccountNumberPopup()
		{
			Welririx.Core.Result loResult = Result.Success;

			// Passes the box's current text to the account number popup and registers
			// OnCloseAccountNumberPopup as the callback that writes the chosen number back; a
			// missing control gives an error Result and opens nothing.
			object p_AccountNumber = base.GetControlValueContaining("ebAccountNumber");
			if (p_AccountNumber != null)
			{
				string p_strAccountNumber = Converter.CastToString(p_AccountNumber);
				loResult += this.CallChildApplet(m_PAYMENTAPPLETACCOUNTNUMBERMoniker,
					new EventDelegate(this.OnCloseAccountNumberPopup),
					new object[] { p_strAccountNumber });
			}
			else
			{
				loResult += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error,
					"Unable to find control ebAccountNumber in OnClickAccountNumberPopup().");
			}

			return loResult;
		}

        /// <summary>
        /// Same pattern for bill numbers: the current ebBillNumber text goes to the bill number
        /// popup, and OnCloseBillNumberPopup receives the pick.
        /// </summary>
        public Welririx.Core.Result OnClickBillNumberPopup()
        {
            Welririx.Core.Result moResult = Result.Success;

            object objBillNumber = base.GetControlValueContaining("ebBillNumber");
            if (objBillNumber != null)
            {
                string sBillNumber = Converter.CastToString(objBillNumber);
                moResult += this.CallChildApplet(m_TRANSACTIONLOOKUPBILLNUMBERMoniker,
                    new EventDelegate(this.OnCloseBillNumberPopup),
                    new object[] { sBillNumber });
            }
            else
            {
                moResult += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error,
                    "Unable to find control ebBillNumber in OnClickBillNumberPopup().");
            }

            return moResult;
        }

		/// <summary>
		/// Allow user to do search for bill type
		/// </summary>
		/// <returns></returns>
		public Welririx.Core.Result OnClickBillTypePopup()
		{
			Result moResult = Result.Success;

			// The popup is opened with whatever CastToString yields for ebBillType, and
			// OnCloseBillTypePopup is registered as its callback.
			string strBillType = Converter.CastToString(base.GetControlValueContaining("ebBillType"));
			moResult += this.CallChildApplet(m_TRANSACTIONLOOKUPBILLTYPEMoniker,
				new EventDelegate(this.OnCloseBillTypePopup),
				new object[] { strBillType });

			return moResult;
		}

		/// <summary>
		/// event handler when user close bill type select popup
		/// </summary>
		/// <param name="p_GridState"></param>
		/// <returns></returns>
		public Welririx.Core.Result OnCloseBillTypePopup(params object[] p_GridState)
		{
			Welririx.Core.Result moResult = Result.Success;

			// The popup hands back its grid state as the first argument; with no argument or no
			// selected row the box is left unchanged. Only the BillType.BillType cell of the first
			// selected row is used.
			if (p_GridState != null && p_GridState.Length > 0)
			{
				Welririx.UI.Web.Controls.GridState lo_GridState = ((Welririx.UI.Web.Controls.GridState)p_GridState[0]);
				if (lo_GridState.SelectedRows.Count > 0)
				{
					string sBillType = Converter.CastToString(lo_GridState.SelectedRows[0].Cells["BillType.BillType"].Value);

					moResult += this.SetControlValueContaining("ebBillType", sBillType);
				}
			}
			return moResult;
		}

        /// <summary>
        /// Opens the transaction viewer for the first selected result row, keyed by "D_" plus its
        /// deposit transaction number, e.g. number 1045 gives "D_1045"; no close callback is
        /// registered. At least one row must be selected, since SelectedRows[0] is read directly.
        /// </summary>
        public Welririx.Core.Result OnClickTransactionNumber()
        {
            Welririx.Core.Result l_oResult = Result.Success;

			Welririx.UI.Web.Controls.GridState l_GridState = (Welririx.UI.Web.Controls.GridState)base.GetControlValueContaining("grdDepositTransactions");
			if (l_GridState != null)
            {
				Welririx.UI.Web.Controls.GridState.GridRow l_oSelectedRow = l_GridState.SelectedRows[0];
                string sTransKey = Converter.CastToString("D_" + l_oSelectedRow.Cells["DepositTransaction.DepositTransactionNumber"].Value);

                l_oResult += this.CallChildApplet(m_TRANSACTIONINFOVIEWERMoniker,
                    null, new object[] { sTransKey });
            }
            else
            {
                l_oResult += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error,
                    "Unable to find control grdTransactions in OnClickTransactionNumber().");
            }
            return l_oResult;
        }

		/// <summary>
		/// Opens the account viewer with the integer account key from the first selected row's
		/// DepositTransaction.Account.AccountKey cell, with no close callback.
		/// </summary>
		public Welririx.Core.Result OnClickAccountNumber()
		{
			Welririx.Core.Result l_oResult = Result.Success;

			Welririx.UI.Web.Controls.GridState l_GridState = (Welririx.UI.Web.Controls.GridState)base.GetControlValueContaining("grdDepositTransactions");
			if (l_GridState != null)
			{
				Welririx.UI.Web.Controls.GridState.GridRow l_oSelectedRow = l_GridState.SelectedRows[0];
				int nAcctKey = Converter.CastToInt(l_oSelectedRow.Cells["DepositTransaction.Account.AccountKey"].Value);

				l_oResult += this.CallChildApplet(m_ACCOUNTINFOVIEWERMoniker,
					null, new object[] {nAcctKey});
			}
			else
			{
				l_oResult += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error,
					"Unable to find control grdTransactions in OnClickAccountNumber().");
			}
			return l_oResult;
		}

		/// <summary>
		/// Opens the bill viewer with the integer bill key taken from the selected row's
		/// DepositTransaction.LineItem.Bill.BillKey cell.
		/// </summary>
		public Welririx.Core.Result OnClickBillNumber()
		{
			Welririx.Core.Result l_oResult = Result.Success;

			Welririx.UI.Web.Controls.GridState l_GridState = (Welririx.UI.Web.Controls.GridState)base.GetControlValueContaining("grdDepositTransactions");
			if (l_GridState != null)
			{
				Welririx.UI.Web.Controls.GridState.GridRow l_oSelectedRow = l_GridState.SelectedRows[0];
				int nBillKey = Converter.CastToInt(l_oSelectedRow.Cells["DepositTransaction.LineItem.Bill.BillKey"].Value);

				l_oResult += this.CallChildApplet(m_BILLINFOVIEWERMoniker,
					null, new object[] {nBillKey});
			}
			else
			{
				l_oResult += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error,
					"Unable to find control grdTransactions in OnClickBillNumber().");
			}
			return l_oResult;
		}

		
		/// <summary>
		/// event handler when user closes account number select popup
		/// </summary>
		/// <param name="p_GridState"></param>
		/// <returns></returns>
		public Welririx.Core.Result OnCloseAccountNumberPopup(params object[] p_GridState)
		{
			Welririx.Core.Result moResult = Result.Success;

			// The is-check means a first argument that is not a GridState is ignored rather than
			// cast.
			if (p_GridState != null && p_GridState.Length > 0 && p_GridState[0] is Welririx.UI.Web.Controls.GridState)
			{
				Welririx.UI.Web.Controls.GridState lo_GridState = ((Welririx.UI.Web.Controls.GridState)p_GridState[0]);

				if (lo_GridState.SelectedRows.Count > 0)
				{
					string sAccountNumber = Converter.CastToString(lo_GridState.SelectedRows[0].Cells["Account.Number"].Value);

					moResult += this.SetControlValueContaining("ebAccountNumber", sAccountNumber);
				}
			}

			return moResult;
		}
        /// <summary>
        /// event handler when user closes bill number select popup
        /// </summary>
        /// <param name="p_GridState"></param>
        /// <returns></returns>
        public Welririx.Core.Result OnCloseBillNumberPopup(params object[] p_GridState)
        {
            Welririx.Core.Result moResult = Result.Success;

            if (p_GridState != null && p_GridState.Length > 0)
            {
                Welririx.UI.Web.Controls.GridState lo_GridState = ((Welririx.UI.Web.Controls.GridState)p_GridState[0]);

                if (lo_GridState.SelectedRows.Count > 0)
                {
                    // Copies the Bill.BillNumber cell of the first selected popup row into
                    // ebBillNumber; without a selection nothing changes.
                    string sBillNumber = Converter.CastToString(lo_GridState.SelectedRows[0].Cells["Bill.BillNumber"].Value);

                    moResult += this.SetControlValueContaining("ebBillNumber", sBillNumber);
                }
            }
            return moResult;
        }

        /// <summary>
        /// shows a localized message box
        /// </summary>
        /// <param name="p_sMsgID"></param>
        /// <returns></returns>
        private Result DisplayMessage(string p_sMsgID)
        {
            Result l_oResult = Result.Success;
            // l_sMsg starts as the id and is overwritten by LoadLocalString through ref. The
            // message box only opens if loading succeeded; otherwise an UNABLETOREADResourceFile
            // error is added.
            string l_sMsg = p_sMsgID;

            l_oResult += Welririx.Core.ServerApplication.Strings.LoadLocalString(ref l_sMsg, this, p_sMsgID);

            if (l_oResult.IsSuccess)
            {
                l_oResult += this.OpenMessageBox(l_sMsg);
            }
            else
            {
                l_oResult += new Result(this, ResultCodesApplet.UNABLETOREADResourceFile,
                    ResultSeverity.Error, "Unable to read resource file in DisplayMessage().");
            }

            return l_oResult;
        }

        /// <summary>
        /// Event handler with search criteria should be cleared to default value
        /// </summary>
        /// <returns></returns>
        public Welririx.Core.Result OnClickClear()
        {
            Welririx.Core.Result oResults = Result.Success;

            // Keys are copied to a list first, so values are set only after the enumeration of
            // ControlValues has finished.
            IDictionaryEnumerator enumerator = this.VContext.ControlValues.GetEnumerator();
            ArrayList keylist = new ArrayList();

            string key = NullDefault.StringDefault;

            while (enumerator.MoveNext())
            {
                keylist.Add(Converter.CastToString(enumerator.Key));
            }

            foreach (object o in keylist)
            {
                key = Converter.CastToString(o);
                // A key that contains lbTransactionType after some prefix is reduced to the bare
                // name, e.g. "ctl0_lbTransactionType" becomes "lbTransactionType" and is skipped.
                // The bare name itself has index 0 and reaches the same case directly.
                if (key.IndexOf("lbTransactionType") > 0)
                {
                    key = "lbTransactionType";
                }

                switch (key)
                {
					// The label, the search grid name entry and the results grid are left as they
					// are; the type dropdown is reset to None and every other control is blanked.
					case "lbTransactionType":
					case "searchEditBoxGridName":
					case "grdDepositTransactions":
						break;
					case "ddbDepositTransactionType":
						oResults += this.SetControlValueContaining(key, "None");
						break;
                    default:
                        oResults += this.SetControlValueContaining(key, NullDefault.StringDefault);
                        break;
                }
            }

			// Runs after the loop, so the type dropdown ends up at "0" whatever the loop set it
			// to.
			oResults += this.SetControlValueContaining("ddbDepositTransactionType", "0");

            return oResults;
        }

		#region Result Codes

		/// <summary>
		/// Codes passed to new Result to classify this applet's errors, such as a control that
		/// cannot be found or a resource file that cannot be read.
		/// </summary>
		public struct ResultCodesApplet
		{
			public static long NOMEMORYAllocation = 0;
			public static long NOTFOUNDControl = 1;
			public static long UNABLETOREADResourceFile = 2;
			public static long FAILEDOperation = 3;
		}

		#endregion
    }
}
