/*
 * Shows one billing transaction, either an account transaction or a deposit transaction, on a
 * popup info viewer page, and opens related viewers when links on that page are clicked.
 * SetDefaultValues creates the account transaction, deposit transaction and journal components and
 * stores them in CompList under fixed IDs. InitView and the Next/Previous handlers pass an
 * incoming number such as "D_42" through GetTransactionNumberType, which saves the bare number and
 * a type string in state. InitialLoad and those handlers then read that type to choose the account
 * or deposit render path. Each render path loads the component by key, swaps in the
 * TransactionInformation control and builds sections through a DynamicGUI. The OnClick handlers
 * named in the generated labels read the same state and the already-loaded components to launch
 * child applets, and every step adds its Result into a running total with +=.
 */
using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.UI;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.Resources;

namespace Welririx.Billing
{
	#region Class Definition - TransactionInfoViewerApplet
	/// <summary>
	///  Applet class responsible for viewing Transaction information; both account and deposit.
	/// </summary>
	public class TransactionInfoViewerApplet : InfoViewerApplet
	{
		#region Private Declarations

		/// <summary>
		/// Page file name that PageUrl appends to PagePath; InitView opens the resulting URL in a
		/// popup window.
		/// </summary>
		private const string m_PAGE = "TransactionInfoViewer.aspx";

		//Components
		private const string m_ACCOUNTTRANSACTIONMoniker = "Welririx.Billing.AccountTransaction";
		/// <summary>
		/// Moniker for the deposit transaction component that SetDefaultValues creates. The account
		/// moniker declared just above is also used on its own to load a referenced transaction,
		/// and with "Collection" appended to load the transactions that point back to a transfer.
		/// </summary>
		private const string m_DEPOSITTRANSACTIONMoniker = "Welririx.Billing.DepositTransaction";
		private const string m_PAYMENTBATCHAPPLETMoniker = "Welririx.Billing.PaymentBatchInfoViewerApplet";
		private const string m_ACCOUNTINFORMATIONVIEWERApplet = "Welririx.Billing.AccountInformationViewerApplet";
		private const string m_BILLINFOVIEWERApplet = "Welririx.Billing.BillInfoViewerApplet";
		private const string m_PAYMENTINFOVIEWERApplet = "Welririx.Billing.PaymentInfoviewerApplet";
		/// <summary>
		/// The moniker of this same applet. OnClickReferenceTransactionNumber passes it to
		/// CallChildApplet together with a prefixed number such as "A_123", so a second viewer of
		/// this kind opens on the referenced transaction.
		/// </summary>
		private const string m_TRANSACTIONINFOVIEWERAPPLETMoniker = "Welririx.Billing.TransactionInfoViewerApplet";

		//CompLists
		private const string m_AccountTransaction = "AccountTransaction";
		/// <summary>
		/// CompList IDs under which SetDefaultValues stores the account component (declared just
		/// above) and the deposit component. The render and click handlers fetch the components
		/// back by these IDs, so the strings must stay the same in both places.
		/// </summary>
		private const string m_DepositTransaction = "DepositTransaction";

		/// <summary>
		/// ID of the journal component in CompList. The moniker below is also used with
		/// "Collection" appended in RenderJournalSection to find the journal for a transaction
		/// number.
		/// </summary>
		private const string _JOURNALENTRY = "Journal";
		private const string _JOURNALMoniker = "Welririx.Resources.Journal";

		// Icons
		private const string m_ICON_Transaction			= @"Billing\Transaction InfoViewer\32x32_Transactions.gif";
		/// <summary>
		/// Icons passed to AddGroupArea: the transaction header, the JOURNAL section, the
		/// adjustment section and the APPROVAL HISTORY section.
		/// </summary>
		private const string m_ICON_Journal				= @"Billing\Transaction InfoViewer\32x32_Journal.gif";
		private const string m_ICON_Adjustment			= @"Billing\Transaction InfoViewer\32x32_Adjustment.gif";
		private const string m_ICON_Approval			= @"Billing\Transaction InfoViewer\32x32_AdjustmentApprovals.gif";

		//Response Parameters
		private const string m_TYPE_ACCOUNTTRANSACTION = "AccountTransaction";
		/// <summary>
		/// Type strings stored in state under m_SV_TRANSACTIONNUMBERType. They are compared with
		/// Equals, which is case-sensitive, so any stored value other than the exact deposit string
		/// is handled as an account transaction by the checks below.
		/// </summary>
		private const string m_TYPE_DEPOSITTRANSACTION = "DepositTransaction";

		/// <summary>
		/// Popup size in pixels. InitView passes width first and then height to OpenWindow.
		/// </summary>
		private const int m_HEIGHT = 550;
		private const int m_WIDTH = 750;

		/// <summary>
		/// State keys shared by the handlers. The first holds the type string and the second holds
		/// the bare transaction number without its "A_" or "D_" prefix. Both are written by
		/// GetTransactionNumberType (InitView also writes the type), read by the render and click
		/// methods, and cleared in CleanUpStateSettings.
		/// </summary>
		private const string m_SV_TRANSACTIONNUMBERType = "TransactionNumberType";
		private const string m_SV_TRANSACTIONNUMBER = "SelectedTransactionNumber";

		#endregion

		#region Protected Properties

		/// <summary>
		/// The URL associated with this page.
		/// </summary>
		protected override string PageUrl
		{
			// Builds the page URL from the base PagePath plus the file name, for example PagePath
			// + "/TransactionInfoViewer.aspx".
			get
			{
				return this.PagePath + "/" + m_PAGE;
			}//get
		}//PageUrl

		#endregion

		#region Constructors

		#endregion

		#region Public and Protected Methods


		#region SetDefaultValues()

		/// <summary>
		/// A method used to initialize the applet.
		/// </summary>
		/// <returns></returns>
		protected override Result SetDefaultValues()
		{
			// Each call below adds its Result into this one, so any failure in the base class or
			// in component setup is reported to the caller.
			Result result = Result.Success;

			//Call the parent's method
			result += base.SetDefaultValues();

			// Because of the "as" cast, a failed or mismatched component leaves a null value that
			// is simply not stored. Later CompList lookups then return null and report
			// NULLComponent errors instead of throwing.
			IAccountTransaction accountTransaction = this.NewComponent(m_ACCOUNTTRANSACTIONMoniker) as IAccountTransaction;

			// Store the object in CompList.
			if (accountTransaction != null)
			{
				this.CompList.Add(accountTransaction, m_AccountTransaction);
			}//if

			IDepositTransaction depositTransaction = this.NewComponent(m_DEPOSITTRANSACTIONMoniker) as IDepositTransaction;
			
			// Store the object in CompList.
			if (depositTransaction != null)
			{
				this.CompList.Add(depositTransaction, m_DepositTransaction);
			}//if

			// The journal is created through ServerApplication with the current user and a direct
			// cast. An object that does not implement IJournal would throw InvalidCastException
			// here instead of being skipped.
			IJournal journal = (IJournal)ServerApplication.NewComponent(_JOURNALMoniker, this.CurrentUser);
			if (journal != null)
			{
				this.CompList.Add(journal, _JOURNALENTRY);
			}

			// The returned Result combines the base initialization with any component setup
			// results.
			return result;

		}//SetDefaultValues

		#endregion

		#region CleanUpStateSettings

		/// <summary>
		/// Overriden to cleanup state settins.
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			//Clear state values.			
			this.ClearStateValue(m_SV_TRANSACTIONNUMBERType);
			// Both the type and the number are removed before the base cleanup, so a reused applet
			// does not pick up the previous transaction's type in GetTransactionNumberType's state
			// fallback.
			this.ClearStateValue(m_SV_TRANSACTIONNUMBER);

			//Call parent's method
			base.CleanUpStateSettings();
		}//CleanUpStateSettings

		#endregion

		#region InitView

		/// <summary>
		/// Initializes this applet to get ready to display an InfoViewer page.
		/// </summary>
		/// <param name="p_TransactionNumber"></param>
		/// <returns></returns>
		public override Result InitView(object p_TransactionNumber)
		{
			//Declarations
			Result result = Result.Success;
			// The type is stored as "AccountTransaction" before parsing. If the incoming number
			// has no prefix, GetTransactionNumberType falls back to state, finds this value, and
			// so treats a plain "123" as an account transaction.
			object transactionNumberType = m_TYPE_ACCOUNTTRANSACTION;

			//Save to cache.
			this.SaveStateValue(m_SV_TRANSACTIONNUMBERType, transactionNumberType);

			// A null number skips both the parsing and the window opening, so InitView returns
			// Success without showing anything.
			if (p_TransactionNumber != null)
			{
				// Example: "D_42" comes back as "42" with type "DepositTransaction", and both
				// values are saved to state for InitialLoad to read after the page loads.
				result += this.GetTransactionNumberType(ref p_TransactionNumber, ref transactionNumberType);
			}



			//validate object and open the window.
			if (result.IsSuccess && (p_TransactionNumber != null))
			{
				// The two branches differ only in the type string passed to the base
				// InitInfoViewer; in both, the window is opened only if that call succeeded.
				if (transactionNumberType.Equals(m_TYPE_ACCOUNTTRANSACTION))
				{
					//Initialize the object in the applet.
					result += this.InitInfoViewer(p_TransactionNumber, m_TYPE_ACCOUNTTRANSACTION);
					if (result.IsSuccess)
					{
						// The page opened here runs InitialLoad, which reads the type and number
						// saved above to decide what to render.
						result += this.OpenWindow(this.PageUrl, m_WIDTH, m_HEIGHT);
					}//if
				}
				else
				{
					//Initialize the object in the applet.
					result += this.InitInfoViewer(p_TransactionNumber, m_TYPE_DEPOSITTRANSACTION);
					if (result.IsSuccess)
					{
						result += this.OpenWindow(this.PageUrl, m_WIDTH, m_HEIGHT);
					}//if
				}
			}//if

			return result;

		}//InitView

		#endregion

		#region InitialLoad

		/// <summary>
		/// An overriden method that process the initial data to initialize the webpage after the applet is loaded.
		/// </summary>
		/// <returns></returns>
		protected override Result InitialLoad()
		{
			//Declarations
			Result result = Result.Success;
			// The type saved by InitView or GetTransactionNumberType. If it is null, the string
			// stays at NullDefault.StringDefault and the account page is rendered.
			object transactionNumberType = this.GetStateValue(m_SV_TRANSACTIONNUMBERType);
			string strTransactionNumberType = NullDefault.StringDefault;

			//Call the parents InitialLoad
			result += base.InitialLoad();
			// The type is converted only after the base InitialLoad succeeded; a failed base load
			// skips rendering entirely.
			if (result.IsSuccess && transactionNumberType != null)
			{
				strTransactionNumberType = Converter.CastToString(transactionNumberType);
			}			

			if (result.IsSuccess)
			{
				//Retrieve the TransactionNumber from state and invoke the page population routine.
				if (strTransactionNumberType.Equals(m_TYPE_DEPOSITTRANSACTION))
				{
					result += this.RenderDepositTransInfoViewerPage();
				}//if
				else
				{
					result += this.RenderAccountTransInfoViewerPage();
				}//else
			}//if

			return result;
		}//InitialLoad

		#endregion

		#region Runtime-exposed methods
		#region Button Events
		#region InfoNextButtonClicked
		/// <summary>
		/// This method is invoked when the Next button is called.
		/// This method will set the next transactionType to the Info Viewer. 
		/// </summary>
		/// <param name="p_TransactionNumber">
		/// Transaction number of the next transaction type to be processed.
		/// </param>
		/// <param name ="p_bWindowClosed">
		/// Flag indicating if the window is already closed or not.
		/// </param>
		/// <returns></returns>
		public override Result InfoNextButtonClicked(object p_TransactionNumber, bool p_bWindowClosed)
		{
			//Needed declarations.
			Result result = Result.Success;
			// Unlike InitView, this default is not saved to state first. An unprefixed number
			// therefore gets its type from whatever type state the previous view left behind.
			object transactionNumberType = m_TYPE_ACCOUNTTRANSACTION;

			//Set the TransactionNumberType now.
			if (p_TransactionNumber != null)
			{
				// Besides setting the type, this call stores the stripped number in state, which
				// is where the Render methods read the number to load.
				result += this.GetTransactionNumberType(ref p_TransactionNumber, ref transactionNumberType);
			}

			//Validate before proceeding.
			if (result.IsSuccess)
			{
				//Try rendering the next record.
				if (p_TransactionNumber != null)
				{
					// An empty string after stripping means there is no next record: the base
					// handler still runs, but the page is not re-rendered.
					string transactionNumber = Converter.CastToString(p_TransactionNumber);
					if (transactionNumberType.Equals(m_TYPE_ACCOUNTTRANSACTION))
					{
						// The base handler runs before rendering in both branches. The account or
						// deposit page is rebuilt only when the base handler succeeded and the
						// number is not empty.
						result += base.InfoNextButtonClicked(p_TransactionNumber, p_bWindowClosed);
						if (result.IsSuccess && !transactionNumber.Equals(""))
						{
							result += this.RenderAccountTransInfoViewerPage();
						}//if
					}
					else
					{
						result += base.InfoNextButtonClicked(p_TransactionNumber, p_bWindowClosed);
						if (result.IsSuccess && !transactionNumber.Equals(""))
						{
							result += this.RenderDepositTransInfoViewerPage();
						}//if
					}					
				}//if
				else
				{
					// Reached when the caller passes null. This is reported as an error, whereas
					// InitView treats a null number as a silent no-op.
					result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL Transaction Number in InfoNextButtonClicked().");
				}//else
			}//if

			return result;
		}//InfoNextButtonClicked

		#endregion

		#region InfoPreviousButtonClicked
		/// <summary>
		/// This method is invoked when the Previose button is called.
		/// This method will set the previous transactionType to the Info Viewer. 
		/// </summary>
		/// <param name="p_TransactionNumber">
		/// Transaction number of the previous transaction type to be processed.
		/// </param>
		/// <param name ="p_bWindowClosed">
		/// Flag indicating if the window is already closed or not.
		/// </param>
		/// <returns></returns>
		public override Result InfoPreviousButtonClicked(object p_TransactionNumber, bool p_bWindowClosed)
		{
			//Needed declarations.
			Result result = Result.Success;
			// Mirrors InfoNextButtonClicked: the default type is used only when parsing does not
			// replace it, and an unprefixed number takes its type from state.
			object transactionNumberType = m_TYPE_ACCOUNTTRANSACTION;

			//Set the TransactionNumberType now.
			if (p_TransactionNumber != null)
			{
				result += this.GetTransactionNumberType(ref p_TransactionNumber, ref transactionNumberType);
			}

			//Validate before proceeding.
			if (result.IsSuccess)
			{
				//Try rendering the previous record.
				if (p_TransactionNumber != null)
				{
					// As in the Next handler, an empty stripped number runs the base handler but
					// leaves the page as it is.
					string transactionNumber = Converter.CastToString(p_TransactionNumber);
					if (transactionNumberType.Equals(m_TYPE_ACCOUNTTRANSACTION))
					{
						result += base.InfoPreviousButtonClicked(p_TransactionNumber, p_bWindowClosed);
						if (result.IsSuccess && !transactionNumber.Equals(""))
						{
							result += this.RenderAccountTransInfoViewerPage();
						}//if
					}
					else
					{
						result += base.InfoPreviousButtonClicked(p_TransactionNumber, p_bWindowClosed);
						if (result.IsSuccess && !transactionNumber.Equals(""))
						{
							result += this.RenderDepositTransInfoViewerPage();
						}//if
					}					
				}//if
				else
				{
					// A null number is reported as an error and nothing is rendered.
					result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL Transaction Number object in COMPLIST in InfoPreviousButtonClicked().");
				}//else
			}//if

			return result;
		}//InfoPreviousButtonClicked

		#endregion

		#region OnClickAccountNumber

		/// <summary>
		/// This method launches the Account InfoViewer Applet given the information.
		/// </summary>
		/// <returns></returns>
		public Result OnClickAccountNumber()
		{
			//Declarations
			Result result = Result.Success;
			// The key stays at its default unless a loaded component supplies one. Together with
			// the check below, this means nothing opens when the key is not set.
			int accountKey = NullDefault.IntDefault;
			// If no type is stored, no component is read and the method returns Success without
			// opening anything.
			object transactionNumberType = this.GetStateValue(m_SV_TRANSACTIONNUMBERType);

			//validate before proceeding.
			if (transactionNumberType != null)
			{
				//If account transaction type, get the Account.
				if (Converter.CastToString(transactionNumberType).Equals(m_TYPE_ACCOUNTTRANSACTION))
				{
					// The component in CompList was loaded by the most recent render, so its
					// Account belongs to the transaction currently on screen.
					IAccountTransaction at = this.CompList.GetByID(m_AccountTransaction) as IAccountTransaction;
		
					if (at != null)
					{
						accountKey = at.Account.AccountKey;
					}
					else
					{
						result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL Account Transaction object in COMPLIST in OnClickAccountNumber().");
					}//else
				}//if
				else
				{
					// Any stored type other than the account string reads the deposit component
					// instead.
					IDepositTransaction dt = this.CompList.GetByID(m_DepositTransaction) as IDepositTransaction;

					if (dt != null)
					{
						accountKey = dt.Account.AccountKey;
					}//if
					else
					{
						result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL Deposit Transaction object in COMPLIST in OnClickAccountNumber().");
					}//else
				}
			}//if

			//Proceed with calling the component child applet.
			if (accountKey > 1 && result.IsSuccess)
			{
				// The child viewer opens only for keys greater than 1 and only when no error was
				// added above; a key of 0 or 1 opens nothing and still returns Success.
				result += this.CallChildApplet(m_ACCOUNTINFORMATIONVIEWERApplet, null, accountKey);
			}//if

			return result;
		}//OnClickAccountNumber

		#endregion

		#region OnClickXferAccountNumber

		/// <summary>
		/// This method launches the Account InfoViewer Applet given the information.
		/// </summary>
		/// <param name="p_nAccountKey">Account Key value</param>
		/// <returns></returns>
		public Result OnClickXferAccountNumber(int p_nAccountKey)
		{
			//Declarations
			Result result = Result.Success;
					
			// The key comes from the handler text built by the transfer sections, for example
			// "OnClickXferAccountNumber(17)". Unlike OnClickAccountNumber, no range check is made
			// before launching.
			result += this.CallChildApplet(m_ACCOUNTINFORMATIONVIEWERApplet, null, p_nAccountKey);			

			return result;
		}//OnClickXferAccountNumber

		#endregion

		#region OnClickBillNumber

		/// <summary>
		/// This method launches the Bill InfoViewer Applet given the information.
		/// </summary>
		/// <returns></returns>
		public Result OnClickBillNumber()
		{
			//Declarations
			Result result = Result.Success;
			int billKey = NullDefault.IntDefault;
			object transactionNumberType = this.GetStateValue(m_SV_TRANSACTIONNUMBERType);
			
			//Validate before proceeding
			if (transactionNumberType != null)
			{
				//If account transaction type, get the Bill.
				if (Converter.CastToString(transactionNumberType).Equals(m_TYPE_ACCOUNTTRANSACTION))
				{
					IAccountTransaction at = this.CompList.GetByID(m_AccountTransaction) as IAccountTransaction;
		
					if (at != null)
					{
						// The bill is reached through the transaction's line item; the account and
						// deposit branches follow the same LineItem.Bill path.
						billKey = at.LineItem.Bill.BillKey;
					}
					else
					{
						result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL Account Transaction object in COMPLIST in OnClickBillNumber().");
					}//else
				}//if
				else
				{
					IDepositTransaction dt = this.CompList.GetByID(m_DepositTransaction) as IDepositTransaction;

					if (dt != null)
					{
						billKey = dt.LineItem.Bill.BillKey;
					}//if
					else
					{
						result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL Deposit Transaction object in COMPLIST in OnClickBillNumber().");
					}//else
				}
			}//if

			//Proceed with calling the component child applet.
			if (billKey > 1 && result.IsSuccess)
			{
				// Opens the bill viewer only for keys greater than 1, the same bound the bill row
				// uses when deciding whether to show a clickable bill number.
				result += this.CallChildApplet(m_BILLINFOVIEWERApplet, null, billKey);
			}//if

			return result;
		}//OnClickBillNumber

		#endregion
		
		#region OnClickBatchNumber
		/// <summary>
		/// This method launches the Payment Batch InfoViewer Applet given the information.
		/// </summary>
		/// <returns></returns>
		public Result OnClickBatchNumber()
		{
			//Declarations
			Result result = Result.Success;
			int batchKey = NullDefault.IntDefault;
			object transactionNumberType = this.GetStateValue(m_SV_TRANSACTIONNUMBERType);

			//Validate
			if (transactionNumberType != null)
			{
				if (Converter.CastToString(transactionNumberType).Equals(m_TYPE_ACCOUNTTRANSACTION))
				{
					IAccountTransaction at = this.CompList.GetByID(m_AccountTransaction) as IAccountTransaction;

					if (at != null)
					{
						// The batch key comes from the transaction's payment, the same path the
						// Batch # link text is built from.
						batchKey = at.Payment.PaymentBatch.BatchKey;
					}
					else
					{
						result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL Account Transaction object in COMPLIST in OnClickBatchNumber().");
					}//else
				}//if
				else
				{
					IDepositTransaction dt = this.CompList.GetByID(m_DepositTransaction) as IDepositTransaction;

					if (dt != null)
					{
						batchKey = dt.Payment.PaymentBatch.BatchKey;
					}//if
					else
					{
						result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL Deposit Transaction object in COMPLIST in OnClickBatchNumber().");
					}//else
				}
			}//if

			//Proceed with calling the component child applet.
			if (batchKey > 1 && result.IsSuccess)
			{
				// Opens the payment batch viewer only for keys greater than 1 with no earlier
				// error.
				result += this.CallChildApplet(m_PAYMENTBATCHAPPLETMoniker, null, batchKey);
			}//if

			return result;
		}//OnClickBatchNumber

		#endregion

		#region OnClickPaymentTraceNumber
		/// <summary>
		/// This method launches the Payment InfoViewer Applet given the information.
		/// </summary>
		/// <returns></returns>
		public Result OnClickPaymentTraceNumber()
		{
			//Declarations
			Result result = Result.Success;
			int paymentKey = NullDefault.IntDefault;

			object transactionNumberType = this.GetStateValue(m_SV_TRANSACTIONNUMBERType);

			//Validate
			if (transactionNumberType != null)
			{
				if (Converter.CastToString(transactionNumberType).Equals(m_TYPE_ACCOUNTTRANSACTION))
				{
					IAccountTransaction at = this.CompList.GetByID(m_AccountTransaction) as IAccountTransaction;

					if (at != null)
					{
						// The payment key here is the one the batch and trace row checks (> 1)
						// before it shows the Trace # link.
						paymentKey = at.Payment.PaymentKey;
					}
					else
					{
						result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL Account Transaction object in COMPLIST in OnClickPaymentTraceNumber().");
					}//else
				}//if
				else
				{
					IDepositTransaction dt = this.CompList.GetByID(m_DepositTransaction) as IDepositTransaction;

					if (dt != null)
					{
						paymentKey = dt.Payment.PaymentKey;
					}//if
					else
					{
						result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL Deposit Transaction object in COMPLIST in OnClickPaymentTraceNumber().");
					}//else
				}
			}//if

			//Proceed with calling the component child applet.
			if (paymentKey > 1 && result.IsSuccess)
			{
				// Opens the payment viewer only for keys greater than 1 with no earlier error.
				result += this.CallChildApplet(m_PAYMENTINFOVIEWERApplet, null, paymentKey);
			}//if

			return result;
		}//OnClickPaymentTraceNumber

		#endregion

		#region OnClickReferenceTransactionNumber

		/// <summary>
		/// A method that lets users view the source transaction associated. 
		/// </summary>
		/// <returns></returns>
		public Result OnClickReferenceTransactionNumber()
		{
			//Declarations
			Result result = Result.Success;
			// Stays at its default unless a reference number greater than 1 is found. The checks
			// below add an "A_" or "D_" prefix so the new viewer's GetTransactionNumberType picks
			// the right type; for example, reference deposit 57 becomes "D_57" and is split back
			// into "57" and "DepositTransaction".
			string transactionNumber = NullDefault.StringDefault;
			object transactionNumberType = this.GetStateValue(m_SV_TRANSACTIONNUMBERType);

			if (transactionNumberType != null)
			{
				if (Converter.CastToString(transactionNumberType).Equals(m_TYPE_ACCOUNTTRANSACTION))
				{
					IAccountTransaction at = this.CompList.GetByID(m_AccountTransaction) as IAccountTransaction;

					if (at != null)
					{
						// Reference numbers of 0 or 1 leave the default in place, so the click
						// does nothing.
						if (at.ReferenceTransaction.TransactionNumber > 1)
						{ 
							transactionNumber = "A_" + at.ReferenceTransaction.TransactionNumber;
						}//if
					}
					else
					{
						result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL Account Transaction object in COMPLIST in OnClickReferenceTransactionNumber().");
					}//else
				}//if
				else
				{
					IDepositTransaction dt = this.CompList.GetByID(m_DepositTransaction) as IDepositTransaction;

					if (dt != null)
					{
						if (dt.ReferenceDepositTransactionNo.DepositTransactionNumber > 1)
						{ 
							transactionNumber = "D_" + dt.ReferenceDepositTransactionNo.DepositTransactionNumber;
						}//if
					}
					else
					{
						result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL Account Transaction object in COMPLIST in OnClickReferenceTransactionNumber().");
					}//else
				}
			}//if

			//Proceed with calling the component child applet.
			if (transactionNumber != NullDefault.StringDefault && result.IsSuccess)
			{
				// The string comparison uses value equality. A default value means no usable
				// reference was found, so no child viewer opens.
				result += this.CallChildApplet(m_TRANSACTIONINFOVIEWERAPPLETMoniker, null, transactionNumber);
			}//if

			return result;
		}//OnClickReferenceTransactionNumber

		#endregion

		#region  OnClickAdjustmentTypeSetup 

		/// <summary>
		/// Opens the adjustment viewer for the adjustment of the account transaction currently
		/// loaded. It is linked from the code label in RenderAccountTransAdjustmentSection, does
		/// not check the stored type, and passes the key without a range check.
		/// </summary>
		public Result OnClickAdjustmentTypeSetup()
		{
			//Declarations.
			Result result = Result.Success;
			IAccountTransaction accountTransaction;

			accountTransaction = this.CompList.GetByID(m_AccountTransaction) as IAccountTransaction;
		
			if (accountTransaction != null)
			{
				// The adjustment key is read from the component loaded by the last account render.
				result += this.CallChildApplet("Welririx.Billing.AdjustmentInfoviewerApplet", null, accountTransaction.Adjustment.AdjustmentKey);				
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL Account Transaction object in COMPLIST in OnClickAdjustmentTypeSetup().");
			}//else

			return result;
		}//OnClickAdjustmentTypeSetup

		#endregion

		#region OnClickSourceAdjustmentTypeSetup

		/// <summary>
		/// Opens the adjustment viewer for the adjustment of the referenced transaction. It is
		/// linked from the code label that RenderAccountTransPaySourceDetails adds when the
		/// reference is an adjustment write.
		/// </summary>
		public Result OnClickSourceAdjustmentTypeSetup()
		{
			//Declarations
			Result result = Result.Success;
			IAccountTransaction accountTransaction;

			accountTransaction = this.CompList.GetByID(m_AccountTransaction) as IAccountTransaction;
		
			if (accountTransaction != null)
			{
				// Follows ReferenceTransaction to its Adjustment, so it shows the source
				// adjustment rather than the adjustment of the transaction on screen.
				result += this.CallChildApplet("Welririx.Billing.AdjustmentInfoviewerApplet", null, accountTransaction.ReferenceTransaction.Adjustment.AdjustmentKey);				
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL Account Transaction object in COMPLIST in OnClickSourceAdjustmentTypeSetup().");
			}//else

			return result;
		}//OnClickSourceAdjustmentTypeSetup
		#endregion
		#endregion

		#endregion

		#region Private and Protected Methods

		#region RenderAccountTransInfoViewerPage

		/// <summary>
		/// This method will assign values to controls in the InfoViewer page.
		/// </summary>
		/// <returns></returns>
		private Result RenderAccountTransInfoViewerPage()
		{
			//Declarations
			Result result = Result.Success;

			//Load the Transaction component first.
			IAccountTransaction at = this.CompList.GetByID(m_AccountTransaction) as IAccountTransaction;
			// The shared account component is reloaded in place each time, so the click handlers
			// later see the transaction that was rendered last.
			if (at != null)
			{
				object objTransactionNumber = this.GetStateValue(m_SV_TRANSACTIONNUMBER);
				// The stripped number from state, for example "42", is converted to 42 and set as
				// the key before LoadByKey.
				at.TransactionNumber = Converter.ConvertToInt64(objTransactionNumber);
				result += at.LoadByKey();

				//Now render page information.
				if (result.IsSuccess)
				{
					// The user control is swapped in before the lookup below, because the "gaMain"
					// group area is searched for only after this control has been loaded.
					result += this.SwapView("uccTransactionInfoViewer", this.PagePath + "/TransactionInformation.ascx");
					if (result.IsSuccess)
					{
						GroupArea mainArea = (GroupArea)this.FindControl("gaMain");
						if (mainArea != null)
						{
							// All sections are built inside the main group area through this
							// DynamicGUI instance, which is passed down to the render helpers.
							DynamicGUI DynamicGui = new DynamicGUI(mainArea);
							if (DynamicGui != null)
							{
								result += this.RenderAccountTransactions(DynamicGui, at);
								if (!result.IsSuccess)
								{
									// A failure shows a localized message box, and the failing
									// Result is still returned to the caller.
									result += this.DisplayMessage("UNABLEToRenderTransactions");
								}//if
							}
							else
							{
								result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "DynamicGUI object is NULL in RenderInfoviewerPage().");
							}//if
						}//if
						else
						{
							result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, "Main GroupArea cannot be found in RenderInfoviewerPage().");
						}//else
					}//if

				}
				else
				{
					// A failed load skips the view swap, so the previous content stays on the page
					// and an error is returned.
					result += new Result(this, ResultCodesApplet.FAILEDLoad, ResultSeverity.Error, "Unable to load Transaction in RenderInfoviewerPage().");
				}//else
			}//if
			else
			{
				result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL Account Transaction object in COMPLIST in RenderInfoViewerPage().");
			}//else
			
			return result;
		}//RenderAccountTransInfoViewerPage
		#endregion

		#region RenderDepositTransInfoViewerPage
		/// <summary>
		/// This method will assign values to controls in the InfoViewer page.
		/// </summary>
		/// <returns></returns>
		public Result RenderDepositTransInfoViewerPage()
		{
			//Declarations
			Result result = Result.Success;

			//Load the Transaction component first.
			IDepositTransaction dt = this.CompList.GetByID(m_DepositTransaction) as IDepositTransaction;
			// Same sequence as the account path, but the stored number is set on
			// DepositTransactionNumber before loading.
			if (dt != null)
			{
				object objTransactionNumber = this.GetStateValue(m_SV_TRANSACTIONNUMBER);
				dt.DepositTransactionNumber = Converter.ConvertToInt64(objTransactionNumber);
				result += dt.LoadByKey();

				//Now render page information.
				if (result.IsSuccess)
				{
					// The same TransactionInformation control and "gaMain" area are used for both
					// transaction kinds; only the sections added inside them differ.
					result += this.SwapView("uccTransactionInfoViewer", this.PagePath + "/TransactionInformation.ascx");
					if (result.IsSuccess)
					{
						GroupArea mainArea = (GroupArea)this.FindControl("gaMain");
						if (mainArea != null)
						{
							DynamicGUI DynamicGui = new DynamicGUI(mainArea);
							if (DynamicGui != null)
							{
								result += this.RenderDepositTransactions(DynamicGui, dt);
								if (!result.IsSuccess)
								{
									result += this.DisplayMessage("UNABLEToRenderTransactions");
								}//if
							}
							else
							{
								result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "DynamicGUI object is NULL in RenderDepositInfoViewerPage().");
							}//if
						}//if
						else
						{
							result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, "Main GroupArea cannot be found in RenderDepositInfoViewerPage().");
						}//else
					}//if

				}
				else
				{
					result += new Result(this, ResultCodesApplet.FAILEDLoad, ResultSeverity.Error, "Unable to load Transaction in RenderDepositInfoViewerPage().");
				}//else
			}//if
			else
			{
				result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "NULL Account Transaction object in COMPLIST in RenderDepositInfoViewerPage().");
			}//else
			
			return result;
		}//RenderDepositTransInfoViewerPage
		#endregion

		#region RenderDepositTransactions
		/// <summary>
		/// This method invokes the routine that will generate the dynamic gui per transaction type on the 
		/// InfoViewer page.
		/// </summary>
		/// <param name="p_objDynamicGui"></param>
		/// <param name="p_objDepositTransaction"></param>
		/// <returns></returns>
		private Result RenderDepositTransactions(DynamicGUI p_objDynamicGui, IDepositTransaction p_objDepositTransaction)		
		{
			//Declarations
			Result result = Result.Success;
			// Used both in the header title and as the journal lookup key, together with origin
			// "D".
			long nTransactionKey = p_objDepositTransaction.DepositTransactionNumber;	

			// Produces a header such as "DEPOSIT TRANSACTION # 42". The later deposit rows attach
			// to this group area by its key.
			result += p_objDynamicGui.AddGroupArea("gaDepositTransactionSection", "DEPOSIT TRANSACTION # " + nTransactionKey, m_ICON_Transaction);
			if (result.IsSuccess)
			{
				// The default rows come first; the type-specific sections are added only if they
				// succeed.
				result += this.RenderDepositTransactionDefaultDetails(p_objDynamicGui, p_objDepositTransaction);

				if (result.IsSuccess)
				{
					// Processed adds bill/line item, adjustment and approvals, each only if the
					// previous step succeeded. Voided and Reversed add bill/line item, Payment
					// adds bill/line item and then batch/trace, and Corrected and Transferred add
					// reference details. Any other type adds nothing beyond the default rows.
					switch (p_objDepositTransaction.TransactionType)
					{
						case TransactionType.Processed:
							result += this.RenderDepositTransBillAndLineItemDetails(p_objDynamicGui, p_objDepositTransaction);
							if (result.IsSuccess)
							{
								result += this.RenderDepositTransAdjustmentSection(p_objDynamicGui, p_objDepositTransaction);
								if (result.IsSuccess)
								{
									result += this.RenderDepositTransApprovalSection(p_objDynamicGui, p_objDepositTransaction);
									if (!result.IsSuccess)
									{
										// Each failing step shows its own localized message, keyed
										// by the section that failed.
										result += this.DisplayMessage("UNABLEToRenderApprovalSection");
									}//if
								}
								else
								{
									result += this.DisplayMessage("UNABLEToRenderAdjustmentSection");
								}//else
							}//if
							else
							{
								result += this.DisplayMessage("UNABLEToRenderBillAndLineItemDetails");
							}//else
							break;
						
						case TransactionType.Voided:
						case TransactionType.Reversed:
							result += this.RenderDepositTransBillAndLineItemDetails(p_objDynamicGui, p_objDepositTransaction);
							if (result.IsSuccess)
							{
							}//if
							else
							{
								result += this.DisplayMessage("UNABLEToRenderBillAndLineItemDetails");
							}//else							
							break;

						case TransactionType.Payment:
							result += this.RenderDepositTransBillAndLineItemDetails(p_objDynamicGui, p_objDepositTransaction);
							if (result.IsSuccess)
							{
								result += this.RenderDepositTransBatchAndTraceDetails(p_objDynamicGui, p_objDepositTransaction);
								if (!result.IsSuccess)
								{
									result += this.DisplayMessage("UNABLEToRenderBatchAndTraceDetails");
								}//if
							}//if
							else
							{
								result += this.DisplayMessage("UNABLEToRenderBillAndLineItemDetails");
							}//else
							break;

						case TransactionType.Corrected:
						case TransactionType.Transferred:
							result += this.RenderDepositTransReferenceDetails(p_objDynamicGui, p_objDepositTransaction);
							if (!result.IsSuccess)
							{
								result += this.DisplayMessage("UNABLEToRenderReferenceTransactionDetails");
							}//if							
							break;						
					
					}//switch
				}//if
				else
				{
					result += this.DisplayMessage("UNABLEToRenderDefaultTransactionDetails");
				}//else

				if (result.IsSuccess)
				{
					//Render Journal Section
					result += this.RenderJournalSection(p_objDynamicGui, nTransactionKey, "D");
					if (!result.IsSuccess)
					{
						result += this.DisplayMessage("UNABLEToRenderJournalSection");
					}//if
				}//if
			}//if
			else
			{
				result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, "Unable to Add Group Area in  RenderDepositTransactions().");
			}//else

			return result;
		}//RenderDepositTransactions
		#endregion

		#region RenderTransactions
		/// <summary>
		/// This method invokes the routine that will generate the dynamic gui per transaction type on the 
		/// InfoViewer page.
		/// </summary>
		/// <param name="p_objDynamicGui">Dynamic Gui Object</param>
		/// <param name="p_objAccountTransaction">Transaction object</param>
		/// <returns></returns>
		private Result RenderAccountTransactions(DynamicGUI p_objDynamicGui, IAccountTransaction p_objAccountTransaction)		
		{
			//Declarations
			Result result = Result.Success;
			// Used in the "TRANSACTION #" header and for the journal lookup with origin "A".
			long nTransactionKey = p_objAccountTransaction.TransactionNumber;	

			result += p_objDynamicGui.AddGroupArea("gaTransactionSection", "TRANSACTION # " + nTransactionKey, m_ICON_Transaction);
			if (result.IsSuccess)
			{
				// If the header group area fails, the default rows are skipped and the error is
				// recorded; the switch below runs only when both steps succeeded.
				result += this.RenderAccountTransactionDefaultDetails(p_objDynamicGui, p_objAccountTransaction);
				if (!result.IsSuccess)
				{
					result += this.DisplayMessage("UNABLEToRenderDefaultTransactionDetails");
				}//if
			}//if
			else
			{
				result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, "Unable to Add Group Area in  RenderTransactions().");
			}//else

			if (result.IsSuccess)
			{
				// Unlike the deposit path, Processed has no bill row here. Reversed and Corrected
				// choose their rows by designator, Transfer chooses by the sign of the amount, and
				// the default case adds nothing.
				switch (p_objAccountTransaction.TransactionType)
				{
					case TransactionType.Processed:
						result += this.RenderAccountTransAdjustmentSection(p_objDynamicGui, p_objAccountTransaction);
						if (result.IsSuccess)
						{
							result += this.RenderAccountTransApprovalSection(p_objDynamicGui, p_objAccountTransaction);
							if (!result.IsSuccess)
							{
								result += this.DisplayMessage("UNABLEToRenderApprovalSection");
							}//if
						}
						else
						{
							result += this.DisplayMessage("UNABLEToRenderAdjustmentSection");
						}//else
						break;
					case TransactionType.Voided:
						result += this.RenderAccountTransBillAndLineItemDetails(p_objDynamicGui, p_objAccountTransaction);
						if (result.IsSuccess)
						{
						}//if
						else
						{
							result += this.DisplayMessage("UNABLEToRenderBillAndLineItemDetails");
						}//else
						break;
					case TransactionType.Reversed:
						// An overpayment reversal shows payment source details instead of a bill
						// and line item. Any failure here reports the bill and line item message.
						if (p_objAccountTransaction.TransactionDesignator.Equals(TransactionDesignator.Overpayment))
						{
							result += this.RenderAccountTransPaySourceDetails(p_objDynamicGui, p_objAccountTransaction);
						}
						else
						{
							result += this.RenderAccountTransBillAndLineItemDetails(p_objDynamicGui, p_objAccountTransaction);
						}//else
						if (result.IsSuccess)
						{
						}//if
						else
						{
							result += this.DisplayMessage("UNABLEToRenderBillAndLineItemDetails");
						}//else
						break;
					case TransactionType.Payment:
						result += this.RenderAccountTransBillAndLineItemDetails(p_objDynamicGui, p_objAccountTransaction);
						if (result.IsSuccess)
						{
							result += this.RenderAccountTransPaySourceDetails(p_objDynamicGui, p_objAccountTransaction);
							if (!result.IsSuccess)
							{
								result += this.DisplayMessage("UNABLEToRenderBatchAndTraceDetails");
							}//if
						}//if
						else
						{
							result += this.DisplayMessage("UNABLEToRenderBillAndLineItemDetails");
						}//else
						break;
					case TransactionType.Corrected:
						// Corrections of adjustment writes, overpayments, payments and refund
						// writes link to the referenced transaction; any other designator shows
						// bill and line item details.
						if (p_objAccountTransaction.TransactionDesignator.Equals(TransactionDesignator.AdjustmentWrite) ||
							p_objAccountTransaction.TransactionDesignator.Equals(TransactionDesignator.Overpayment) ||
							p_objAccountTransaction.TransactionDesignator.Equals(TransactionDesignator.Payment) ||
							p_objAccountTransaction.TransactionDesignator.Equals(TransactionDesignator.RefundWrite))
						{
							result += this.RenderAccountTransReferenceDetails(p_objDynamicGui, p_objAccountTransaction);
							if (!result.IsSuccess)
							{
								result += this.DisplayMessage("UNABLEToRenderReferenceTransactionDetails");
							}//if	
						}
						else
						{
							result += this.RenderAccountTransBillAndLineItemDetails(p_objDynamicGui, p_objAccountTransaction);
							if (result.IsSuccess)
							{
							}
							else
							{
								result += this.DisplayMessage("UNABLEToRenderBillAndLineItemDetails");
							}//else
						}//else

						break;
					case TransactionType.Transferred:
						result += this.RenderAccountTransReferenceDetails(p_objDynamicGui, p_objAccountTransaction);
						if (result.IsSuccess)
						{
						}//if
						else
						{
							result += this.DisplayMessage("UNABLEToRenderReferenceTransactionDetails");
						}//else
						break;
					case TransactionType.Transfer:
						// Example: +100 lists the accounts that transactions referencing this one
						// belong to ("transferred to"); -100 loads this transaction's reference
						// and shows its account ("transferred from"). An amount of exactly zero
						// adds no transfer row.
						if (p_objAccountTransaction.Amount > 0)
						{
							result += this.RenderAccountTransTransferSection(p_objDynamicGui, p_objAccountTransaction);
						}
						else if (p_objAccountTransaction.Amount < 0)
						{
							result += this.RenderAccountTransTransferToSection(p_objDynamicGui, p_objAccountTransaction);
						}

						if (!result.IsSuccess)
						{
							result += this.DisplayMessage("UNABLEToRenderTransferSection");
						}//if
						break;
					// Types not listed add no section here; the journal section below is still
					// rendered.
					default:
						break;

				}//switch
			}

			if (result.IsSuccess)
			{
				//Render Journal Section
				result += this.RenderJournalSection(p_objDynamicGui, nTransactionKey, "A");
				if (!result.IsSuccess)
				{
					result += this.DisplayMessage("UNABLEToRenderJournalSection");
				}//if
			}//if
			return result;
		}//RenderAccountTransactions
		#endregion

		#region RenderDepositTransactionDefaultDetails

		/// <summary>
		/// Adds three bullet rows under the deposit header: amount with Debit/Credit, designator
		/// and type; "By &lt;name&gt; on &lt;date&gt;"; and a clickable account number. For
		/// example, an amount of -25 is formatted with the current culture's currency format and
		/// labeled "Credit", because GetAmountType treats only negatives as credit.
		/// </summary>
		private Result RenderDepositTransactionDefaultDetails(DynamicGUI p_objDynamicGui, IDepositTransaction p_objDepositTransaction)
		{
			//Declarations
			Result result = Result.Success;
			StringBuilder sb = new StringBuilder();
			string def = " ";
			string amt = p_objDepositTransaction.TransactionAmount.ToString("C");

			sb.Append(amt);
			sb.Append(def);
			sb.Append(this.GetAmountType(p_objDepositTransaction.TransactionAmount));
			sb.Append(def);
			sb.Append(" - ");
			sb.Append(p_objDepositTransaction.TransactionDesignatorInString);
			sb.Append(def);
			sb.Append(p_objDepositTransaction.TransactionTypeInString);

			p_objDynamicGui.SetParent("gaDepositTransactionSection");
			// Each template declares as many placeholders as the labels added under it: one here,
			// and two for the account row below.
			result += p_objDynamicGui.AddTextTemplate("ttDepositTransactionAmount", "  {0}", 500, true, "BulletImage.gif");
			p_objDynamicGui.SetParent("ttDepositTransactionAmount");			
			result += p_objDynamicGui.AddLabel("lblDepositTransactionDetail", sb.ToString());

			// The later rows are added only if all earlier template and label calls succeeded.
			if (result.IsSuccess)
			{
				p_objDynamicGui.SetParent("gaDepositTransactionSection");
				result += p_objDynamicGui.AddTextTemplate("ttDepositTransactionSubmittedBy", "  {0}", 500, true, "BulletImage.gif");
				
				p_objDynamicGui.SetParent("ttDepositTransactionSubmittedBy");
				// The builder is cleared and reused for the next row's text.
				sb.Remove(0, sb.Length);
				sb.Append("By");
				sb.Append(def);
				sb.Append(p_objDepositTransaction.TransactionBy.Name);
				sb.Append(def);
				sb.Append("on");
				sb.Append(def);
				sb.Append(p_objDepositTransaction.TransactionDateTime);				
				result += p_objDynamicGui.AddLabel("lblDepositTransactionBy", sb.ToString());
			}//if

			if (result.IsSuccess)
			{
				p_objDynamicGui.SetParent("gaDepositTransactionSection");
				result += p_objDynamicGui.AddTextTemplate("ttDepositTransactionAccount", "  {0}  {1}", 300, true, "BulletImage.gif");				
				
				p_objDynamicGui.SetParent("ttDepositTransactionAccount");
				result += p_objDynamicGui.AddLabel("lblDepositAccount#", "Account #&nbsp;", NullDefault.StringDefault, true);				
				// The handler name must match the public OnClickAccountNumber method, which reads
				// the account from the loaded component rather than from this label text.
				result += p_objDynamicGui.AddLabel("lblDepositAccountDetail", "<b>" + p_objDepositTransaction.Account.Number + "</b>", "OnClickAccountNumber",true);
			}//if

			return result;
		}//RenderDepositTransactionDefaultDetails

		#endregion

		#region RenderTransactionDefaultDetails
		/// <summary>
		/// Render account transaction default details.
		/// </summary>
		/// <param name="p_objDynamicGui">Dynamic Gui</param>
		/// <param name="p_objAccountTransaction">Account Transaction object</param>
		/// <returns></returns>
		private Result RenderAccountTransactionDefaultDetails(DynamicGUI p_objDynamicGui, IAccountTransaction p_objAccountTransaction)
		{
			//Declarations
			Result result = Result.Success;
			StringBuilder sb = new StringBuilder();
			string def = " ";
			// Same rows as the deposit version. The extra separator appended after " - " in this
			// version gives a double space before the designator.
			string amt = p_objAccountTransaction.Amount.ToString("C");

			sb.Append(amt);
			sb.Append(def);
			
			sb.Append(this.GetAmountType(p_objAccountTransaction.Amount));
			sb.Append(def);
			sb.Append(" - ");
			sb.Append(def);
			sb.Append(p_objAccountTransaction.TransactionDesignatorInString);
			sb.Append(def);
			sb.Append(p_objAccountTransaction.TransactionTypeInString);

			p_objDynamicGui.SetParent("gaTransactionSection");
			result += p_objDynamicGui.AddTextTemplate("ttTransactionAmount", "  {0}", 500, true, "BulletImage.gif");

			if (result.IsSuccess)
			{
				p_objDynamicGui.SetParent("ttTransactionAmount");			
				result += p_objDynamicGui.AddLabel("lblTransactionDetail", sb.ToString());

				if (result.IsSuccess)
				{
					p_objDynamicGui.SetParent("gaTransactionSection");
					result += p_objDynamicGui.AddTextTemplate("ttTransactionSubmittedBy", "  {0}", 500, true, "BulletImage.gif");
				
					if (result.IsSuccess)
					{
						p_objDynamicGui.SetParent("ttTransactionSubmittedBy");
						sb.Remove(0, sb.Length);
						sb.Append("By");
						sb.Append(def);
						sb.Append(p_objAccountTransaction.TransactionBy.Name);
						sb.Append(def);
						sb.Append("on");
						sb.Append(def);
						sb.Append(p_objAccountTransaction.TransactionDateTime);				
						result += p_objDynamicGui.AddLabel("lblTransactionBy", sb.ToString());
					}//if
				}//if

				if (result.IsSuccess)
				{
					p_objDynamicGui.SetParent("gaTransactionSection");
					result += p_objDynamicGui.AddTextTemplate("ttTransactionAccount", "  {0}  {1}",300, true, "BulletImage.gif");				
					
					if (result.IsSuccess)
					{
						p_objDynamicGui.SetParent("ttTransactionAccount");
						result += p_objDynamicGui.AddLabel("lblAccount#", "Account #&nbsp;", NullDefault.StringDefault, true);				
					}//if

					if (result.IsSuccess)
					{
						// The bold number is HTML markup; the click runs OnClickAccountNumber
						// against the loaded account transaction.
						result += p_objDynamicGui.AddLabel("lblAccountDetail", "     <b>" + p_objAccountTransaction.Account.Number + "</b>", "OnClickAccountNumber",true);
					}//if
				}//if
			}//if

			return result;
		}//RenderTransactionDefaultDetails

		#endregion
		
		#region RenderAccountTransBillAndLineItemDetails

		/// <summary>
		/// Render Bill and Line Item Details.
		/// </summary>
		/// <param name="p_objDynamicGui">Dynamic GUI Parameter</param>
		/// <param name="p_objAccountTransaction">Account Transaction Parameter</param>
		/// <returns></returns>
		private Result RenderAccountTransBillAndLineItemDetails(DynamicGUI p_objDynamicGui, IAccountTransaction p_objAccountTransaction)
		{
			//Declarations
			Result result = Result.Success;
			// Adds a bill row, with a clickable bold bill number only when the bill key is greater
			// than 1, and a line item row. A key of 0 or 1 adds an empty label so the row still
			// has its second label.
			StringBuilder sb = new StringBuilder();			
			string def = " ";	

			p_objDynamicGui.SetParent("gaTransactionSection");
			result += p_objDynamicGui.AddTextTemplate("ttTransactionBill", "  {0}  {1}", 500, true, "BulletImage.gif");
			
			if (result.IsSuccess)
			{
				p_objDynamicGui.SetParent("ttTransactionBill");
				result += p_objDynamicGui.AddLabel("lblBill#", "Bill #&nbsp;", NullDefault.StringDefault, true);

				if (result.IsSuccess)
				{
					if (p_objAccountTransaction.LineItem.Bill.BillKey > 1)
					{
						result += p_objDynamicGui.AddLabel("lblBillDetails", "  <b>" + p_objAccountTransaction.LineItem.Bill.BillNumber + "</b>", "OnClickBillNumber",true);						
					}//if
					else
					{
						result += p_objDynamicGui.AddLabel("lblBillDetails", NullDefault.StringDefault);
					}//else

					if (result.IsSuccess)
					{
						p_objDynamicGui.SetParent("gaTransactionSection");
						result += p_objDynamicGui.AddTextTemplate("ttTransactionLineItem", "  {0}", 500, true, "BulletImage.gif");			
	
						if (result.IsSuccess)
						{
							p_objDynamicGui.SetParent("ttTransactionLineItem");
							// Example: code "WTR" and description "Water" produce the label "Line
							// Item WTR - Water".
							sb.Append(p_objAccountTransaction.LineItem.LineItemSetup.Code);
							sb.Append(def);
							sb.Append("-");
							sb.Append(def);
							sb.Append(p_objAccountTransaction.LineItem.LineItemSetup.Description);							
							result += p_objDynamicGui.AddLabel("lblLineItemDetails", "Line Item " + sb.ToString());
						}//if
					}//if
				}//if
			}//if

			return result;

		}//RenderAccountTransBillAndLineItemDetails

		#endregion

		#region RenderDepositTransBillAndLineItemDetails

		/// <summary>
		/// Render bill and line item for deposit transactions.
		/// </summary>
		/// <param name="p_objDynamicGui">DynamicGUI object</param>
		/// <param name="p_objDepositTransaction">DepositTransaction object</param>
		/// <returns></returns>
		private Result RenderDepositTransBillAndLineItemDetails(DynamicGUI p_objDynamicGui, IDepositTransaction p_objDepositTransaction)
		{
			//Declarations
			Result result = Result.Success;
			StringBuilder sb = new StringBuilder();
			string def = " ";	

			// Unlike the account version, the deposit rows are added without checking the result
			// between calls; every call still adds its Result into the returned value.
			p_objDynamicGui.SetParent("gaDepositTransactionSection");
			result += p_objDynamicGui.AddTextTemplate("ttDepositTransactionBill", "  {0}  {1}", 500, true, "BulletImage.gif");
			
			p_objDynamicGui.SetParent("ttDepositTransactionBill");
			result += p_objDynamicGui.AddLabel("lblDepositBill#", "Bill #&nbsp;", NullDefault.StringDefault, true);

			if (p_objDepositTransaction.LineItem.Bill.BillKey > 1)
			{
				result += p_objDynamicGui.AddLabel("lblDepositBillDetails", "  <b>" + p_objDepositTransaction.LineItem.Bill.BillNumber + "</b>", "OnClickBillNumber",true);						
			}//if
			else
			{
				result += p_objDynamicGui.AddLabel("lblDepositBillDetails", NullDefault.StringDefault);
			}//else

			p_objDynamicGui.SetParent("gaDepositTransactionSection");
			result += p_objDynamicGui.AddTextTemplate("ttDepositTransactionLineItem", "  {0}", 500, true, "BulletImage.gif");			
	
			p_objDynamicGui.SetParent("ttDepositTransactionLineItem");
			sb.Append(p_objDepositTransaction.LineItem.LineItemSetup.Code);
			sb.Append(def);
			sb.Append("-");
			sb.Append(def);
			sb.Append(p_objDepositTransaction.LineItem.LineItemSetup.Description);							
			result += p_objDynamicGui.AddLabel("lblDepositLineItemDetails", "Line Item " + sb.ToString());			

			return result;

		}//RenderDepositTransBillAndLineItemDetails

		#endregion


		#region RenderAccountTransPaySourceDetails

		/// <summary>
		/// Render the payment source details.
		/// </summary>
		/// <param name="dynamicGui">Dynamic GUI object</param>
		/// <param name="accountTransaction">Account Transaction object</param>
		/// <returns></returns>
		private Result RenderAccountTransPaySourceDetails(DynamicGUI dynamicGui, IAccountTransaction accountTransaction)
		{
			//Declarations.
			Result result = Result.Success;
			// If the payment key is greater than 1, adds a Batch #/Trace # row with four labels
			// for its four placeholders. Otherwise, if the reference transaction is an adjustment
			// write with a number greater than 1, shows that adjustment's type. If neither
			// applies, adds nothing and returns Success.
			StringBuilder sb = new StringBuilder();
			
			if (accountTransaction != null)
			{
				if (accountTransaction.Payment.PaymentKey > 1)
				{
					dynamicGui.SetParent("gaTransactionSection");
					result += dynamicGui.AddTextTemplate("ttTransactionPayment", "  {0}{1}{2}{3}", 600, true, "BulletImage.gif");
					
					if (result.IsSuccess)
					{
						dynamicGui.SetParent("ttTransactionPayment");
						sb.Append("Batch #&nbsp;");
						result += dynamicGui.AddLabel("lblBatch", sb.ToString(), "", true);
						
						if (result.IsSuccess)
						{
							sb.Remove(0, sb.Length);
							sb.Append("<b>");
							sb.Append(accountTransaction.Payment.PaymentBatch.Number);
							sb.Append("</b>");
							result += dynamicGui.AddLabel("lblBatchDetails", sb.ToString(), "OnClickBatchNumber",true);
							
							if (result.IsSuccess)
							{
								sb.Remove(0, sb.Length);
								sb.Append("&nbsp;");
								sb.Append("Trace #&nbsp;");
							
								result += dynamicGui.AddLabel("lblTrace", sb.ToString(), "", true);
								
								if (result.IsSuccess)
								{
									sb.Remove(0, sb.Length);
									sb.Append("<b>");
									sb.Append(accountTransaction.Payment.TraceNumber);
									sb.Append("</b>");
									result += dynamicGui.AddLabel("lblPaymentTraceDetails", sb.ToString(), "OnClickPaymentTraceNumber",true);
								}//if
							}//if
						}//if
					}//if
				}//if
				else if (accountTransaction.ReferenceTransaction.TransactionNumber > 1 && accountTransaction.ReferenceTransaction.TransactionDesignator == TransactionDesignator.AdjustmentWrite)
				{
					sb.Remove(0, sb.Length);
					string adjCode = NullDefault.StringDefault;
					// The setup's "CR" or "DR" designation maps to "Credit" or "Debit". Any other
					// designation falls back to the adjustment amount: above
					// NullDefault.DecimalDefault gives Debit, otherwise Credit.
					if (accountTransaction.ReferenceTransaction.Adjustment.AdjustmentTypeSetup.Designation.CompareTo("CR") == 0)
					{
						adjCode = this.GetDesignation("CR");
					}
					else if (accountTransaction.ReferenceTransaction.Adjustment.AdjustmentTypeSetup.Designation.CompareTo("DR") == 0)
					{
						adjCode = this.GetDesignation("DR");
					}//else

					if (adjCode == NullDefault.StringDefault)
					{
						if (accountTransaction.ReferenceTransaction.Adjustment.Amount > NullDefault.DecimalDefault)
						{
							adjCode = this.GetDesignation("DR");
						}//if
						else
						{
							adjCode = this.GetDesignation("CR");
						}//else
					}//if

					dynamicGui.SetParent("gaTransactionSection");
					// Three placeholders for three labels: the designation text, the clickable
					// source adjustment code, and the encoded description.
					result += dynamicGui.AddTextTemplate("ttAdjustmentSetup", "  {0} {1} {2}", 600, true, "BulletImage.gif");
						
					dynamicGui.SetParent("ttAdjustmentSetup");
					sb.Append(adjCode);
					sb.Append("&nbsp;Adjustment Type");
					result += dynamicGui.AddLabel("lblSetupInfo", sb.ToString(), "", true);				
					result += dynamicGui.AddLabel("lblSourceAdjustmentTypeSetup", 
						"<b>" + accountTransaction.ReferenceTransaction.Adjustment.AdjustmentTypeSetup.Code + "</b>", "OnClickSourceAdjustmentTypeSetup",true);

					sb.Remove(0, sb.Length);
					sb.Append("-&nbsp;");
					// HtmlEncode is applied because labels here are given HTML, so characters such
					// as '<' in the description would otherwise be read as markup.
					sb.Append(HttpUtility.HtmlEncode(accountTransaction.ReferenceTransaction.Adjustment.AdjustmentTypeSetup.Description));
					result += dynamicGui.AddLabel("lblAdjustmentTypeSetupDesc", sb.ToString(), "", true);
				}
			}//if

			return result;
		}//RenderAccountTransPaySourceDetails
		#endregion

		#region RenderDepositTransBatchAndTraceDetails

		/// <summary>
		/// Render Batch and Trace details.
		/// </summary>
		/// <param name="p_objDynamicGui">DynamicGui object</param>
		/// <param name="p_objDepositTransaction">Deposit Transaction object</param>
		/// <returns></returns>
		private Result RenderDepositTransBatchAndTraceDetails(DynamicGUI p_objDynamicGui, IDepositTransaction p_objDepositTransaction)
		{
			//Declarations
			Result result = Result.Success;
			StringBuilder sb = new StringBuilder();

			//Validate
			if (p_objDepositTransaction != null)
			{
				// Batch and trace details are shown only for payment keys greater than 1; a null
				// transaction or a smaller key adds nothing and returns Success.
				if (p_objDepositTransaction.Payment.PaymentKey > 1)
				{
					p_objDynamicGui.SetParent("gaDepositTransactionSection");
					result += p_objDynamicGui.AddTextTemplate("ttDepositTransactionPayment", "  {0}{1}{2}{3}", 600, true, "BulletImage.gif");

					p_objDynamicGui.SetParent("ttDepositTransactionPayment");
					sb.Append("Batch #&nbsp;");
					result += p_objDynamicGui.AddLabel("lblDepositBatch", sb.ToString(), "", true);
				
					sb.Remove(0, sb.Length);
					sb.Append("<b>");
					sb.Append(p_objDepositTransaction.Payment.PaymentBatch.Number);
					sb.Append("</b>");
					result += p_objDynamicGui.AddLabel("lblDepositBatchDetails", sb.ToString(), "OnClickBatchNumber",true);
				
					sb.Remove(0, sb.Length);
					sb.Append("&nbsp;");
					sb.Append("Trace #&nbsp;");
					result += p_objDynamicGui.AddLabel("lblDepositTrace", sb.ToString(), "", true);
				
					sb.Remove(0, sb.Length);
					sb.Append("<b>");
					sb.Append(p_objDepositTransaction.Payment.TraceNumber);
					sb.Append("</b>");
					result += p_objDynamicGui.AddLabel("lblDepositPaymentTraceDetails", sb.ToString(), "OnClickPaymentTraceNumber",true);
				}//if
			}//if

			return result;
		}//RenderDepositTransBatchAndTraceDetails

		#endregion

		#region RenderAccountTransReferenceDetails

		/// <summary>
		/// Render the reference transaction details.
		/// </summary>
		/// <param name="p_objDynamicGui">Dynamic GUI object</param>
		/// <param name="p_objAccountTransaction">Account Transaction object</param>
		/// <returns></returns>
		private Result RenderAccountTransReferenceDetails(DynamicGUI p_objDynamicGui, IAccountTransaction p_objAccountTransaction)
		{
			//Declarations.
			Result result = Result.Success;
			// Builds one row: the amount type of the referenced transaction, this transaction's
			// designator and type, then the bold reference number link.
			string sbTransactionNumber = NullDefault.StringDefault;

			p_objDynamicGui.SetParent("gaTransactionSection");
			result += p_objDynamicGui.AddTextTemplate("ttTransactionNumber", "  {0}  {1}", 500, true, "BulletImage.gif");

			if (result.IsSuccess)
			{
				p_objDynamicGui.SetParent("ttTransactionNumber");

				string amtDescription = NullDefault.StringDefault;
				amtDescription = this.GetAmountType(p_objAccountTransaction.ReferenceTransaction.Amount);
				
				string tranDescription = NullDefault.StringDefault;
				tranDescription = p_objAccountTransaction.TransactionDesignatorInString + "  " + p_objAccountTransaction.TransactionTypeInString;

				// This builds, for example, "Credit  Adjustment Corrected  Transaction #&nbsp",
				// followed by the bold reference number link.
				sbTransactionNumber = amtDescription + "  " + tranDescription + "  Transaction #&nbsp";
				result += p_objDynamicGui.AddLabel("lblAmountAndTranType", sbTransactionNumber, NullDefault.StringDefault, true);

				if (result.IsSuccess)
				{
					// The link runs OnClickReferenceTransactionNumber, which rebuilds the number
					// with its "A_" prefix from the loaded component instead of reading this
					// label.
					result += p_objDynamicGui.AddLabel("lblTransactionNo", 
						"  <b>" + p_objAccountTransaction.ReferenceTransaction.TransactionNumber + "</b>", "OnClickReferenceTransactionNumber", true);
				}//if
			}//if

			return result;
		}//RenderAccountTransReferenceDetails

		#endregion

		#region RenderDepositTransReferenceDetails

		/// <summary>
		/// Render the reference deposit transaction details.
		/// </summary>
		/// <param name="p_objDynamicGui">Dynamic GUI object</param>
		/// <param name="p_objDepositTransaction">Deposit Transaction object</param>
		/// <returns></returns>
		private Result RenderDepositTransReferenceDetails(DynamicGUI p_objDynamicGui, IDepositTransaction p_objDepositTransaction)
		{
			//Declarations.
			Result result = Result.Success;
			string sbTransactionNumber = NullDefault.StringDefault;

			p_objDynamicGui.SetParent("gaDepositTransactionSection");
			// Uses the same template key as the account version, but it is attached under the
			// deposit section.
			result += p_objDynamicGui.AddTextTemplate("ttTransactionNumber", "  {0}  {1}", 500, true, "BulletImage.gif");

			if (result.IsSuccess)
			{
				p_objDynamicGui.SetParent("ttTransactionNumber");

				string amtDescription = NullDefault.StringDefault;
				// The word comes from the referenced deposit's amount. The text is joined with
				// "&nbsp" rather than with the double spaces used on the account path.
				amtDescription = this.GetAmountType(p_objDepositTransaction.ReferenceDepositTransactionNo.TransactionAmount);

				string tranDescription = NullDefault.StringDefault;
				tranDescription = p_objDepositTransaction.TransactionDesignatorInString + "  " + p_objDepositTransaction.TransactionTypeInString;

				sbTransactionNumber = amtDescription + "&nbsp" + tranDescription + "&nbspTransaction #&nbsp";
				result += p_objDynamicGui.AddLabel("lblAmountAndTranType", sbTransactionNumber, NullDefault.StringDefault, true);
			}//if

			// Reached only when the template and the first label succeeded; the label is attached
			// to the template set as parent above.
			if (result.IsSuccess)
			{
				result += p_objDynamicGui.AddLabel("lblTransactionNo",
					"  <b>" + p_objDepositTransaction.ReferenceDepositTransactionNo.DepositTransactionNumber + "</b>", "OnClickReferenceTransactionNumber", true);
			}//if

			return result;
		}//RenderDepositTransReferenceDetails

		#endregion

		#region  RenderAccountTransTransferToSection

		/// <summary>
		/// Handles negative transfers. The referenced transaction is loaded into a new component,
		/// so the CompList component that the click handlers use is left unchanged; reference
		/// numbers of 0 or 1 add nothing.
		/// </summary>
		private Result RenderAccountTransTransferToSection(DynamicGUI p_objDynamicGui, IAccountTransaction p_objAccountTransaction )
		{
			//Declarations
			Result result = Result.Success;
			long transactionNumber =  p_objAccountTransaction.ReferenceTransaction.TransactionNumber;
			string dataToDisplay = "";

			if (transactionNumber > 1)
			{
				//Get Transaction component.
				IAccountTransaction accountTransaction = ServerApplication.NewComponent(m_ACCOUNTTRANSACTIONMoniker, this.CurrentUser) as IAccountTransaction;
				if (accountTransaction != null)
				{
					accountTransaction.TransactionNumber = transactionNumber;
					result += accountTransaction.LoadByKey();
					// Both a successful load and found data are required. If no row exists, no
					// transfer row is added and the load Result is returned.
					if (result.IsSuccess == true && result.IsNoDataFound == false)
					{
						p_objDynamicGui.SetParent("gaTransactionSection");
						result += p_objDynamicGui.AddTextTemplate("ttTransferTransaction", "  {0}  {1}", 500, true, "BulletImage.gif");

						// The referenced amount is negated before display. For example, a
						// referenced amount of -50 shows as 50 formatted as currency and labeled
						// "Debit".
						dataToDisplay = (accountTransaction.Amount * -1).ToString("C") + " " + this.GetAmountType(accountTransaction.Amount * -1) + " transferred from Account # ";
		
						p_objDynamicGui.SetParent("ttTransferTransaction");
						result += p_objDynamicGui.AddLabel("lblTransferTransaction#", dataToDisplay, NullDefault.StringDefault, true);

						// The account key is embedded in the handler text, for example
						// "OnClickXferAccountNumber(17)", which calls OnClickXferAccountNumber
						// with 17.
						result += p_objDynamicGui.AddLabel("lblTransferTransactionDetail", 
							"<b>" + accountTransaction.Account.Number + "</b>", "OnClickXferAccountNumber(" + accountTransaction.Account.AccountKey + ")",true);
					}//if
				}//if
				else
				{
					result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "AccountTransaction component is NULL in RenderAccountTransTransferToSection().");
				}//else
			}//if

			return result;

		}//RenderAccountTransTransferToSection

		#endregion

		#region RenderAccountTransTransferSection

		/// <summary>
		/// Render the transfer to/from details.
		/// </summary>
		/// <param name="p_objDynamicGui">DynamicGUI object</param>
		/// <param name="p_objAccountTransaction">AccountTransaction object</param>
		/// <returns></returns>
		private Result RenderAccountTransTransferSection(DynamicGUI p_objDynamicGui, IAccountTransaction p_objAccountTransaction)
		{
			//Declarations
			Result result = Result.Success;
			// Handles positive transfers by loading every account transaction whose
			// ReferenceTransaction is this transaction's number; numbers of 0 or 1 add nothing.
			long transactionNumber =  p_objAccountTransaction.TransactionNumber;
			string dataToDisplay = "";
			ArrayList displayedAccountNumbers = new ArrayList();

			if (transactionNumber > 1)
			{
				//Get Transaction component.
				IAccountTransactionCollection accountTransactions = ServerApplication.NewComponent(m_ACCOUNTTRANSACTIONMoniker + "Collection", this.CurrentUser) as IAccountTransactionCollection;
				if (accountTransactions != null)
				{
					accountTransactions.ReferenceTransaction = transactionNumber;					
					result += accountTransactions.Load();

					if (result.IsSuccess == true && accountTransactions.Count > 0)
					{
						p_objDynamicGui.SetParent("gaTransactionSection");
						result += p_objDynamicGui.AddTextTemplate("ttTransferTransaction", "  {0}  {1}", 500, true, "BulletImage.gif");

						foreach (IAccountTransaction accountTransaction in accountTransactions)
						{
							//Make sure account transaction # is not a duplicate.
							if (!displayedAccountNumbers.Contains(accountTransaction.Account.Number))
							{
								// ArrayList.Contains compares with Equals, so each account number
								// is listed once with the amount of its first transaction. For
								// example, rows for accounts 100, 200 and 100 produce two entries.
								displayedAccountNumbers.Add(accountTransaction.Account.Number);

								dataToDisplay = accountTransaction.Amount.ToString("C") + " " + this.GetAmountType(accountTransaction.Amount) + " transferred to Account # ";
		
								p_objDynamicGui.SetParent("ttTransferTransaction");
								result += p_objDynamicGui.AddLabel("lblTransferTransaction#", dataToDisplay, NullDefault.StringDefault, true);

								result += p_objDynamicGui.AddLabel("lblTransferTransactionDetail", "<b>" + accountTransaction.Account.Number + "</b>", "OnClickXferAccountNumber(" + accountTransaction.Account.AccountKey + ")",true);
							}//if
						}//foreach
					}//if
				}//if
				else
				{
					result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "AccountTransactionCollection component is NULL in RenderAccountTransTransferSection().");
				}//else
			}//if

			return result;
		}//RenderAccountTransTransferSection

		#endregion

		#region RenderAccountTransAdjustmentSection

		/// <summary>
		/// Render the adjustment section details.
		/// </summary>
		/// <param name="p_objDynamicGui">DynamicGUI object</param>
		/// <param name="p_objAccountTransaction">Transaction object</param>
		/// <returns></returns>
		private Result RenderAccountTransAdjustmentSection(DynamicGUI p_objDynamicGui, IAccountTransaction p_objAccountTransaction)
		{
			//Declarations
			Result result = Result.Success;
			// The adjustment section is a new top-level group area, created after
			// SetToDefaultParent resets the parent. Its title is the uppercased designator and
			// type, for example "ADJUSTMENT PROCESSED".
			string groupAreaKey = "gaAdjustment";
			
			//Set parent to default
			p_objDynamicGui.SetToDefaultParent();

			string def = " ";
			StringBuilder sb = new StringBuilder();
			StringBuilder areaTitle = new StringBuilder();
			areaTitle.Append(p_objAccountTransaction.TransactionDesignatorInString.ToUpper());
			areaTitle.Append(def);
			areaTitle.Append(p_objAccountTransaction.TransactionTypeInString.ToUpper());
			
			result += p_objDynamicGui.AddGroupArea(groupAreaKey, areaTitle.ToString(), m_ICON_Adjustment);

			if (result.IsSuccess)
			{
				p_objDynamicGui.SetParent(groupAreaKey);
				result += p_objDynamicGui.AddTextTemplate("ttAdjustment", "  {0}", 600, true, "BulletImage.gif");
				if (result.IsSuccess)
				{
					p_objDynamicGui.SetParent("ttAdjustment");
					// Builds the status row, for example "<status> by <first> <last> on <date>",
					// from the adjustment's StatusBy contact.
					sb.Append(p_objAccountTransaction.Adjustment.Status);
					sb.Append(def);
					sb.Append("by");
					sb.Append(def);
					sb.Append(p_objAccountTransaction.Adjustment.StatusBy.Contact.Identity.FirstName);
					sb.Append(def);
					sb.Append(p_objAccountTransaction.Adjustment.StatusBy.Contact.Identity.LastName);
					sb.Append(def);
					sb.Append("on");
					sb.Append(def);
					string dtTransactionDate = Converter.CastToString(p_objAccountTransaction.Adjustment.StatusDateTime);
					sb.Append(dtTransactionDate);				
					result += p_objDynamicGui.AddLabel("lblStatusInfo", sb.ToString());
				}//if

				if (result.IsSuccess)
				{
					sb.Remove(0, sb.Length);
					string adjCode = NullDefault.StringDefault;
					// Same designation mapping and amount-sign fallback as the pay source section,
					// so the Debit/Credit word is never left empty.
					if (p_objAccountTransaction.Adjustment.AdjustmentTypeSetup.Designation.CompareTo("CR") == 0)
					{
						adjCode = this.GetDesignation("CR");
					}
					else if (p_objAccountTransaction.Adjustment.AdjustmentTypeSetup.Designation.CompareTo("DR") == 0)
					{
						adjCode = this.GetDesignation("DR");
					}//else

					if (adjCode == NullDefault.StringDefault)
					{
						if (p_objAccountTransaction.Adjustment.Amount > NullDefault.DecimalDefault)
						{
							adjCode = this.GetDesignation("DR");
						}//if
						else
						{
							adjCode = this.GetDesignation("CR");
						}//else
					}//if

					p_objDynamicGui.SetParent(groupAreaKey);
					// Three placeholders for the designation text, the clickable code that runs
					// OnClickAdjustmentTypeSetup, and "- description".
					result += p_objDynamicGui.AddTextTemplate("ttAdjustmentSetup", "  {0} {1} {2}", 600, true, "BulletImage.gif");
						
					p_objDynamicGui.SetParent("ttAdjustmentSetup");
					sb.Append(adjCode);
					sb.Append(def);
					sb.Append("Adjustment Type");
					result += p_objDynamicGui.AddLabel("lblSetupInfo", sb.ToString());				
					result += p_objDynamicGui.AddLabel("lblAdjustmentTypeSetupCode", 
						"<b>" + p_objAccountTransaction.Adjustment.AdjustmentTypeSetup.Code + "</b>", "OnClickAdjustmentTypeSetup",true);

					sb.Remove(0, sb.Length);
					sb.Append("-");
					sb.Append(def);
					sb.Append(p_objAccountTransaction.Adjustment.AdjustmentTypeSetup.Description);
					result += p_objDynamicGui.AddLabel("lblAdjustmentTypeSetupDesc", sb.ToString());
				}//if

				
			}//if

			return result;

		}//RenderAccountTransAdjustmentSection

		#endregion

		#region RenderAccountTransApprovalSection
		/// <summary>
		/// Render the Approval section details.
		/// </summary>
		/// <param name="p_objDynamicGui">DynamicGUI object</param>
		/// <param name="p_objAccountTransaction">Transaction object</param>
		/// <returns></returns>
		private Result RenderAccountTransApprovalSection(DynamicGUI p_objDynamicGui, IAccountTransaction p_objAccountTransaction)
		{
			//Declarations
			Result result = Result.Success;

			// The history section is added only when there is at least one approval. The counter
			// starts at Count and goes down per item, giving unique control IDs; with three
			// approvals, the suffixes run 3, 2, 1 in enumeration order.
			if (p_objAccountTransaction.Adjustment.AdustmentApprovals.Count > 0)
			{
				string groupAreaKey = "gaApprovals";

				//Set parent to default.			
				p_objDynamicGui.SetToDefaultParent();

				//Add group area.
				result += p_objDynamicGui.AddGroupArea(groupAreaKey, "APPROVAL HISTORY", m_ICON_Approval);

				int count = p_objAccountTransaction.Adjustment.AdustmentApprovals.Count;

				//Add contents for each approval associated.
				if (result.IsSuccess)
				{
					foreach (IAdjustmentApproval objAdjApproval in p_objAccountTransaction.Adjustment.AdustmentApprovals)
					{

						StringBuilder sb = new StringBuilder();
						string def = " ";
						string lblSub = "lblSubmission" + Converter.CastToString(count);
						string lblSubCmt = "lblSubmissionComment" + Converter.CastToString(count);
						string lblRej = "lblRejected" + Converter.CastToString(count);
						string lblRejCmt = "lblRejectionComment" + Converter.CastToString(count);
						string lblApp = "lblApproved" + Converter.CastToString(count);
						string lblAppCmt = "lblApprovalComment" + Converter.CastToString(count);

						//If submitted.
						if (objAdjApproval.Status.Equals(ApprovalStatus.Submitted))
						{
							// Entries whose employee ID is blank after Trim are skipped, but the
							// counter still decreases, so each suffix stays tied to the item's
							// position.
							if (objAdjApproval.SubmittedBy.EmployeeID.Trim() != NullDefault.StringDefault)
							{
								string ttSub = "ttSubmission" + Converter.CastToString(count);
								p_objDynamicGui.SetParent(groupAreaKey);
								result += p_objDynamicGui.AddTextTemplate(ttSub, "  {0} {1}", 600, true, "BulletImage.gif");
								
								if (result.IsSuccess)
								{
									p_objDynamicGui.SetParent(ttSub);
									sb.Append("Submitted by");
									sb.Append(def);
									sb.Append(objAdjApproval.SubmittedBy.Contact.Identity.FirstName);
									sb.Append(def);
									sb.Append(objAdjApproval.SubmittedBy.Contact.Identity.LastName);
									sb.Append(def);
									sb.Append("on");
									sb.Append(def);
									sb.Append(objAdjApproval.SubmissionDateTime);
									result += p_objDynamicGui.AddLabel(lblSub, sb.ToString());

									sb.Remove(0, sb.Length);
									// The comment line starts with a line break and four
									// non-breaking spaces to indent it under the row. The comment
									// text is HtmlEncoded because the label takes HTML.
									sb.Append("<br>&nbsp;&nbsp;&nbsp;&nbsp;");
									sb.Append(def);
									sb.Append("<b>Submission Comments:</b>");
									sb.Append(def);
									sb.Append(HttpUtility.HtmlEncode(objAdjApproval.SubmissionComments.Text));
									result += p_objDynamicGui.AddLabel(lblSubCmt, sb.ToString(), "", true);
								}//if
							}//if
						}//if
						else if (objAdjApproval.Status.Equals(ApprovalStatus.Rejected))
						{
							if (objAdjApproval.RejectedBy.EmployeeID.Trim() != NullDefault.StringDefault)
							{
								string ttRej = "ttRejection" + Converter.CastToString(count);
								p_objDynamicGui.SetParent(groupAreaKey);
								result += p_objDynamicGui.AddTextTemplate(ttRej, "  {0} {1}", 600, true, "BulletImage.gif");
								
								if (result.IsSuccess)
								{
									p_objDynamicGui.SetParent(ttRej);
									sb.Remove(0, sb.Length);
									sb.Append("Rejected by");
									sb.Append(def);
									sb.Append(objAdjApproval.RejectedBy.Contact.Identity.FirstName);
									sb.Append(def);
									sb.Append(objAdjApproval.RejectedBy.Contact.Identity.LastName);
									sb.Append(def);
									sb.Append("on");
									sb.Append(def);
									sb.Append(objAdjApproval.RejectionDateTime);
									result += p_objDynamicGui.AddLabel(lblRej, sb.ToString());

									if (result.IsSuccess)
									{
										sb.Remove(0, sb.Length);
										sb.Append("<br>&nbsp;&nbsp;&nbsp;&nbsp;");
										sb.Append(def);
										sb.Append("<b>Rejection Comments:</b>");
										sb.Append(def);
										sb.Append(HttpUtility.HtmlEncode(objAdjApproval.RejectionComments.Text));
										result += p_objDynamicGui.AddLabel(lblRejCmt, sb.ToString(), "", true);
									}//if
								}//if
							}//if
						}//if
						else if (objAdjApproval.Status.Equals(ApprovalStatus.Approved))
						{
							if (objAdjApproval.ApprovedBy.EmployeeID.Trim() != NullDefault.StringDefault)
							{
								string ttApp = "ttApproval" + Converter.CastToString(count);
								p_objDynamicGui.SetParent(groupAreaKey);
								result += p_objDynamicGui.AddTextTemplate(ttApp, "  {0} {1}", 600, true, "BulletImage.gif");
								
								if (result.IsSuccess)
								{
									p_objDynamicGui.SetParent(ttApp);
									sb.Remove(0, sb.Length);
									sb.Append("Approved by");
									sb.Append(def);
									sb.Append(objAdjApproval.ApprovedBy.Contact.Identity.FirstName);
									sb.Append(def);
									sb.Append(objAdjApproval.ApprovedBy.Contact.Identity.LastName);
									sb.Append(def);
									sb.Append("on");
									sb.Append(def);
									sb.Append(objAdjApproval.ApprovalDateTime);
									result += p_objDynamicGui.AddLabel(lblApp, sb.ToString());

									if (result.IsSuccess)
									{
										sb.Remove(0, sb.Length);
										sb.Append("<br>&nbsp;&nbsp;&nbsp;&nbsp;");
										sb.Append(def);
										sb.Append("<b>Approval Comments:</b>");
										sb.Append(def);										
										sb.Append(HttpUtility.HtmlEncode(objAdjApproval.ApprovalComments.Text));
										result += p_objDynamicGui.AddLabel(lblAppCmt, sb.ToString(), "", true);
									}//if
								}//if
							}//if
						}//else
						// The counter decreases once per approval, whatever its status, so no two
						// items share a suffix.
						count--;
					}//foreach
				}//if				
			}//if
			return result;
		}//RenderAccountTransApprovalSection
		#endregion

		#region RenderDepositTransAdjustmentSection

		/// <summary>
		/// Render the adjustment section details.
		/// </summary>
		/// <param name="p_objDynamicGui">DynamicGUI object</param>
		/// <param name="p_objDepositTransaction">Transaction object</param>
		/// <returns></returns>
		private Result RenderDepositTransAdjustmentSection(DynamicGUI p_objDynamicGui, IDepositTransaction p_objDepositTransaction)
		{
			//Declarations
			Result result = Result.Success;
			// Unlike the account version, there is no amount-based fallback here: the setup row
			// appears only for a "CR" or "DR" designation, and it is one plain label without a
			// link.
			string groupAreaKey = "gaDepositAdjustment";

			//Set parent to default
			p_objDynamicGui.SetToDefaultParent();

			string def = " ";
			StringBuilder sb = new StringBuilder();
			StringBuilder areaTitle = new StringBuilder();
			areaTitle.Append(p_objDepositTransaction.TransactionDesignatorInString.ToUpper());
			areaTitle.Append(def);
			areaTitle.Append(p_objDepositTransaction.TransactionTypeInString.ToUpper());
			
			result += p_objDynamicGui.AddGroupArea(groupAreaKey, areaTitle.ToString(), m_ICON_Adjustment);

			if (result.IsSuccess)
			{
				p_objDynamicGui.SetParent(groupAreaKey);
				result += p_objDynamicGui.AddTextTemplate("ttDepositAdjustment", "  {0}", 600, true, "BulletImage.gif");
				if (result.IsSuccess)
				{
					p_objDynamicGui.SetParent("ttDepositAdjustment");
					sb.Append(p_objDepositTransaction.DepositAdjustment.Status);
					sb.Append(def);
					sb.Append("by");
					sb.Append(def);
					sb.Append(p_objDepositTransaction.DepositAdjustment.StatusBy.Contact.Identity.FirstName);
					sb.Append(def);
					sb.Append(p_objDepositTransaction.DepositAdjustment.StatusBy.Contact.Identity.LastName);
					sb.Append(def);
					sb.Append("on");
					sb.Append(def);
					string dtTransactionDate = Converter.CastToString(p_objDepositTransaction.DepositAdjustment.StatusDateTime);
					sb.Append(dtTransactionDate);				
					result += p_objDynamicGui.AddLabel("lblDepositStatusInfo", sb.ToString());
				}//if

				if (result.IsSuccess)
				{
					sb.Remove(0, sb.Length);
					string adjCode = NullDefault.StringDefault;
					if (p_objDepositTransaction.DepositAdjustment.AdjustmentTypeSetup.Designation.CompareTo("CR") == 0)
					{
						adjCode = this.GetDesignation("CR");
					}
					else if (p_objDepositTransaction.DepositAdjustment.AdjustmentTypeSetup.Designation.CompareTo("DR") == 0)
					{
						adjCode = this.GetDesignation("DR");
					}//else

					if (adjCode != NullDefault.StringDefault)
					{
						p_objDynamicGui.SetParent(groupAreaKey);
						result += p_objDynamicGui.AddTextTemplate("ttDepositAdjustmentSetup", "  {0}", 600, true, "BulletImage.gif");
						
						p_objDynamicGui.SetParent("ttDepositAdjustmentSetup");
						sb.Append(adjCode);
						sb.Append(def);
						sb.Append("Adjustment Type");
						sb.Append(def);
						sb.Append(p_objDepositTransaction.DepositAdjustment.AdjustmentTypeSetup.Code);
						sb.Append(def);
						sb.Append("-");
						sb.Append(def);
						sb.Append(p_objDepositTransaction.DepositAdjustment.AdjustmentTypeSetup.Description);
						result += p_objDynamicGui.AddLabel("lblDepositSetupInfo", sb.ToString());
					}//if
				}//if


			}//if

			return result;

		}//RenderDepositTransAdjustmentSection

		#endregion

		#region RenderDepositTransApprovalSection
		/// <summary>
		/// Render the Approval section details.
		/// </summary>
		/// <param name="p_objDynamicGui">DynamicGUI object</param>
		/// <param name="p_objDepositTransaction">Transaction object</param>
		/// <returns></returns>
		private Result RenderDepositTransApprovalSection(DynamicGUI p_objDynamicGui, IDepositTransaction p_objDepositTransaction)
		{
			//Declarations
			Result result = Result.Success;

			// The deposit history takes its starting suffix from GetTotalCount. Rows are added
			// without checking the result between calls.
			if (p_objDepositTransaction.DepositAdjustment.DepositAdustmentApprovals.Count > 0)
			{
				//Set parent to default.
				string groupAreaKey = "gaDepositApprovals";
				p_objDynamicGui.SetToDefaultParent();

				//Add group area.
				result += p_objDynamicGui.AddGroupArea(groupAreaKey, "APPROVAL HISTORY", m_ICON_Approval);

				//Retrieve count.
				int count = p_objDepositTransaction.DepositAdjustment.DepositAdustmentApprovals.GetTotalCount();

				//Add contents for each approval associated.
				foreach (IDepositAdjustmentApproval objDepAdjApproval in p_objDepositTransaction.DepositAdjustment.DepositAdustmentApprovals)
				{
					string def = " ";
					StringBuilder sb = new StringBuilder();

					string lblSub = "lblDepositSubmission" + Converter.CastToString(count);
					string lblSubCmt = "lblDepositSubmissionComment" + Converter.CastToString(count);
					string lblRej = "lblDepositRejected" + Converter.CastToString(count);
					string lblRejCmt = "lbldepositRejectionComment" + Converter.CastToString(count);
					string lblApp = "lblDepositApproved" + Converter.CastToString(count);
					string lblAppCmt = "lblDepositApprovalComment" + Converter.CastToString(count);

					//If submitted.
					if (objDepAdjApproval.Status.Equals(ApprovalStatus.Submitted))
					{
						if (objDepAdjApproval.SubmittedBy.EmployeeID.Trim() != NullDefault.StringDefault)
						{
							string ttSub = "ttDepositSubmission" + Converter.CastToString(count);
							p_objDynamicGui.SetParent(groupAreaKey);
							result += p_objDynamicGui.AddTextTemplate(ttSub, "  {0} {1}", 600, true, "BulletImage.gif");
								
							p_objDynamicGui.SetParent(ttSub);
							sb.Append("Submitted by");
							sb.Append(def);
							sb.Append(objDepAdjApproval.SubmittedBy.Contact.Identity.FirstName);
							sb.Append(def);
							sb.Append(objDepAdjApproval.SubmittedBy.Contact.Identity.LastName);
							sb.Append(def);
							sb.Append("on");
							sb.Append(def);
							sb.Append(objDepAdjApproval.SubmissionDateTime);
							result += p_objDynamicGui.AddLabel(lblSub, sb.ToString());

							sb.Remove(0, sb.Length);
							sb.Append("<br>&nbsp;&nbsp;&nbsp;&nbsp;");
							sb.Append(def);
							sb.Append("<b>Submission Comments:</b>");
							sb.Append(def);
							sb.Append(HttpUtility.HtmlEncode(objDepAdjApproval.SubmissionComments.Text));
							result += p_objDynamicGui.AddLabel(lblSubCmt, sb.ToString(), "", true);
						}//if
					}//if
					else if (objDepAdjApproval.Status.Equals(ApprovalStatus.Rejected))
					{
						if (objDepAdjApproval.RejectedBy.EmployeeID.Trim() != NullDefault.StringDefault)
						{
							string ttRej = "ttDepositRejection" + Converter.CastToString(count);
							p_objDynamicGui.SetParent(groupAreaKey);
							result += p_objDynamicGui.AddTextTemplate(ttRej, "  {0} {1}", 600, true, "BulletImage.gif");
							
							p_objDynamicGui.SetParent(ttRej);
							sb.Remove(0, sb.Length);
							sb.Append("Rejected by");
							sb.Append(def);
							sb.Append(objDepAdjApproval.RejectedBy.Contact.Identity.FirstName);
							sb.Append(def);
							sb.Append(objDepAdjApproval.RejectedBy.Contact.Identity.LastName);
							sb.Append(def);
							sb.Append("on");
							sb.Append(def);
							sb.Append(objDepAdjApproval.RejectionDateTime);
							result += p_objDynamicGui.AddLabel(lblRej, sb.ToString());

							sb.Remove(0, sb.Length);
							sb.Append("<br>&nbsp;&nbsp;&nbsp;&nbsp;");
							sb.Append(def);
							sb.Append("<b>Rejection Comments:</b>");
							sb.Append(def);
							sb.Append(HttpUtility.HtmlEncode(objDepAdjApproval.RejectionComments.Text));
							result += p_objDynamicGui.AddLabel(lblRejCmt, sb.ToString(), "", true);
						}//if
					}//if
					else if (objDepAdjApproval.Status.Equals(ApprovalStatus.Approved) &&
						objDepAdjApproval.ApprovedBy.EmployeeID.Trim() != NullDefault.StringDefault)
					{
						// Reached only for approved entries with a non-blank approver ID; other
						// statuses add no row but still decrease the counter below.
						string ttApp = "ttDepositApproval" + Converter.CastToString(count);
						p_objDynamicGui.SetParent(groupAreaKey);
						result += p_objDynamicGui.AddTextTemplate(ttApp, "  {0} {1}", 600, true, "BulletImage.gif");
							
						p_objDynamicGui.SetParent(ttApp);
						sb.Remove(0, sb.Length);
						sb.Append("Approved by");
						sb.Append(def);
						sb.Append(objDepAdjApproval.ApprovedBy.Contact.Identity.FirstName);
						sb.Append(def);
						sb.Append(objDepAdjApproval.ApprovedBy.Contact.Identity.LastName);
						sb.Append(def);
						sb.Append("on");
						sb.Append(def);
						sb.Append(objDepAdjApproval.ApprovalDateTime);
						result += p_objDynamicGui.AddLabel(lblApp, sb.ToString());

						sb.Remove(0, sb.Length);
						sb.Append("<br>&nbsp;&nbsp;&nbsp;&nbsp;");
						sb.Append(def);
						sb.Append("<b>Approval Comments:</b>");
						sb.Append(def);
						sb.Append(HttpUtility.HtmlEncode(objDepAdjApproval.ApprovalComments.Text));
						result += p_objDynamicGui.AddLabel(lblAppCmt, sb.ToString(), "", true);
						
					}//if
					count--;
				}//foreach
			}//if
			return result;
		}//RenderDepositTransApprovalSection
		#endregion

		#region RenderJournalSection
		/// <summary>
		/// Render Journal Section.
		/// </summary>
		/// <param name="dynamicGUI"></param>
		/// <param name="transactionNumber"></param>
		/// <param name="origin"></param>
		/// <returns></returns>
		private Result RenderJournalSection(DynamicGUI dynamicGUI, long transactionNumber, string origin)
		{
			//Declarations
			Result result = Result.Success;
			// Looks up journals by transaction number and origin ("A" or "D"). The key of the
			// first match is loaded into the shared CompList journal, and
			// RenderJournalSectionDetails then reads that same component. An empty collection adds
			// no section and returns Success.
			IJournal journal = this.CompList.GetByID(_JOURNALENTRY) as IJournal;
			
			IJournalCollection journalCollection = ServerApplication.NewComponent(_JOURNALMoniker + "Collection", this.CurrentUser) as IJournalCollection;
			result += journalCollection.LoadByTransactionNumber(transactionNumber, origin);

			if (result.IsSuccess && journalCollection.Count > 0)
			{
				// Only the first matching journal is shown, even if the collection holds more than
				// one.
				journal.JournalKey = journalCollection[0].JournalKey;
				journal.Load();

				if (result.IsSuccess)
				{
					result += this.RenderJournalSectionDetails(dynamicGUI);
				}//if
			}//if

			return result;
		}//RenderJournalSection
		#endregion

		#region RenderJournalSectionDetails
		/// <summary>
		/// Render the Journal Section.
		/// </summary>
		/// <param name="dynamicGui">DynamicGui Object</param>
		/// <returns></returns>
		private Result RenderJournalSectionDetails(DynamicGUI dynamicGui)
		{
			//Declarations
			Result result = Result.Success;
			
			IJournal journal = this.CompList.GetByID(_JOURNALENTRY) as IJournal;
			
			if (journal != null)
			{
				// Adds a JOURNAL group area with three rows: the journal key, the debit budget
				// number and the credit budget number.
				string groupAreaKey = "gaTransactionJournal";

				//Set parent to default.			
				dynamicGui.SetToDefaultParent();

				result += dynamicGui.AddGroupArea(groupAreaKey, "JOURNAL ", m_ICON_Journal);	
										
				dynamicGui.SetParent(groupAreaKey);
				result += dynamicGui.AddTextTemplate("ttJournal", "  {0}", 500, true, "BulletImage.gif");

				dynamicGui.SetParent("ttJournal");
				result += dynamicGui.AddLabel("lblJournal", "Journal #" + journal.JournalKey);

				dynamicGui.SetParent(groupAreaKey);
				result += dynamicGui.AddTextTemplate("ttDebitJournal", "  {0}", 500, true, "BulletImage.gif");

				dynamicGui.SetParent("ttDebitJournal");
				result += dynamicGui.AddLabel("lblDebitJournal", "Debit Budget #" + journal.DebitBudgetNumber);

				dynamicGui.SetParent(groupAreaKey);
				result += dynamicGui.AddTextTemplate("ttCreditJournal", "  {0}", 500, true, "BulletImage.gif");

				dynamicGui.SetParent("ttCreditJournal");
				result += dynamicGui.AddLabel("lblCreditJournal#", "Credit Budget #" + journal.CreditBudgetNumber);

			}//if			
			else
			{
				result += new Result(6872999L, ResultSeverity.Error, "Journal component is NULL in RenderJournalSectionDetails().");
			}//else

			return result;
		}//RenderJournalSectionDetails

		#endregion


		#region Misc. Helper Methods

		#region GetAmountType

		/// <summary>
		/// Gets the amount designation whether debit or credit.
		/// </summary>
		/// <param name="p_Amount">amount value</param>
		/// <returns>Debit/Credit</returns>
		private string GetAmountType(decimal p_Amount)
		{
			// Zero counts as Debit: 0 gives "Debit" and -0.01 gives "Credit".
			string strAmountType = NullDefault.StringDefault;

			if (p_Amount >= 0)
			{
				strAmountType = "Debit";
			}//if
			else
			{
				strAmountType = "Credit";
			}//else

			return strAmountType;
		}//GetAmountType

		#endregion

		#region GetDesignation

		/// <summary>
		/// A method that returns the individual designation based on code.
		/// </summary>
		/// <param name="p_Designation"></param>
		/// <returns></returns>
		private string GetDesignation(string p_Designation)
		{
			// Maps four codes to words. Any other code, including lowercase "cr", returns
			// NullDefault.StringDefault, which the adjustment sections compare against to detect
			// that there was no match.
			string strDesignation = NullDefault.StringDefault;

			if (p_Designation.Equals("PR"))
			{
				strDesignation = "Principal";
			}//if
			else if (p_Designation.Equals("PE"))
			{
				strDesignation = "Penalty";
			}//else if
			else if (p_Designation.Equals("CR"))
			{
				strDesignation = "Credit";
			}//else if
			else if (p_Designation.Equals("DR"))
			{
				strDesignation = "Debit";
			}//else if

			return strDesignation;
		}//GetDesignation

		#endregion

		#region DisplayMessage

		/// <summary>
		/// Loads the localized text for an ID such as "UNABLEToRenderJournalSection" and shows it
		/// in a message box. If the resource cannot be read, no box is shown and an
		/// UNABLETOREADResourceFile error is added instead.
		/// </summary>
		private Result DisplayMessage(string p_sMsgID)
		{
			//Declarations
			Result result = Result.Success;
			string sMessage = NullDefault.StringDefault;

			result += ServerApplication.Strings.LoadLocalString(ref sMessage, this, p_sMsgID);

			if (result.IsSuccess)
			{
				result += OpenMessageBox(sMessage);
			}//if
			else
			{
				result += new Result(this, ResultCodesApplet.UNABLETOREADResourceFile, ResultSeverity.Error, "Unable to read resource file in DisplayMessage().");
			}//else

			return result;
		}//DisplayMessage

		#endregion

		#region GetTransactionNumberType
		/// <summary>
		///  Helper method that obtains both the TransactionNumber and Type from a given string.
		/// </summary>
		/// <param name="p_objTransactionNumber">Transaction number denoted by ref object.</param>
		/// <param name="p_objTranstionType">Transaction number type denoted by ref object. Either A or D.</param>
		/// <returns></returns>
		private Result GetTransactionNumberType(ref object p_objTransactionNumber, ref object p_objTranstionType)
		{
			// Splits the number on '_'. "A_123" gives "123" as an account transaction, "D_42"
			// gives "42" as a deposit transaction, and any first part other than "D" counts as an
			// account transaction. A number without '_' keeps its value and takes the stored type;
			// if that stored type is null, the ToString call throws and the catch returns
			// FAILEDOperation.
			Result result = Result.Success;

			try
			{
				//Declarations.
				string[] splitArray =  Converter.CastToString(p_objTransactionNumber).Split(new char[]{'_'});
				if (splitArray.Length > 1)
				{
					//First check for Deposit Transaction type and set accordingly.
					if (splitArray[0].Equals("D"))
					{
						p_objTransactionNumber = splitArray[1];
						p_objTranstionType = m_TYPE_DEPOSITTRANSACTION;
					}//if
					else
					{
						//Reset the transaction value and type value.
						p_objTransactionNumber = splitArray[1];
						p_objTranstionType = m_TYPE_ACCOUNTTRANSACTION;
					}//else
					// The parsed type is saved so that InitialLoad and the OnClick handlers see
					// the same type as the number saved below.
					this.SaveStateValue(m_SV_TRANSACTIONNUMBERType, p_objTranstionType);
				}//if
				else
				{
					//Get from state.
					if (!String.IsNullOrEmpty(this.GetStateValue(m_SV_TRANSACTIONNUMBERType).ToString()))
					{
						p_objTranstionType = this.GetStateValue(m_SV_TRANSACTIONNUMBERType);
					}//if
				}//else
				// The number is saved in both branches, without its prefix when one was present;
				// the Render methods read it from here to load the component.
				this.SaveStateValue(m_SV_TRANSACTIONNUMBER, p_objTransactionNumber);
			}//try
			catch
			{
				// Any exception raised in the try block becomes a FAILEDOperation error Result
				// instead of propagating to the caller.
				result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to retrieve the Transaction Number in ValidateDepositTransactions().");
			}//catch
			return result;
		}//GetTransactionNumberType
		#endregion

		#endregion

		#endregion

		#endregion //End Private and Protected Methods

		#region ResultCodes local to TransactionInfoViewerApplet

		/// <summary>
		/// A structure of result codes relative to TransactionInfoViewerApplet.
		/// </summary>
		public struct ResultCodesApplet
		{
			/// <summary>
			/// Applet-local codes passed to the Result constructor to tell failure kinds apart:
			/// general operation failure, null component, missing control, failed load and
			/// unreadable resource.
			/// </summary>
			public const long FAILEDOperation			= 0;
			public const long NULLComponent				= 1;
			public const long NOTFOUNDControl			= 2;
			public const long FAILEDLoad				= 3;
			public const long UNABLETOREADResourceFile	= 4;
		}//ResultCodesApplet
		#endregion
	}
	#endregion //End Class Definition - TransactionInfoViewerApplet
}//Welririx.Billing
