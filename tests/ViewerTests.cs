/*
 * Drives the billing site's transaction viewers through a Browser bound to the shared Site
 * fixture, and checks the text each viewer shows and the links and navigation it offers. Each test
 * starts in a lookup applet: it searches, selects the wanted transaction's row and opens that
 * viewer as a child window. The lookups' row order and the data the Site serves therefore decide
 * what the assertions see. Assertions on rendered content use Text(), and those on emitted script
 * use Html.
 */
using Xunit;

namespace Welririx.Billing.Tests
{
	/// <summary>
	/// The transaction viewer and the viewers it opens, reached from the lookups' rows.
	/// </summary>
	[Collection("Site")]
	public class ViewerTests
	{
		/// <summary>
		/// Shared through the "Site" collection, and every Browser in these tests is created
		/// against it.
		/// </summary>
		private readonly Site m_Site;

		public ViewerTests(Site site)
		{
			m_Site = site;
		}

		/// <summary>
		/// Opens the viewer of that transaction from its row in the lookup (2000s are deposits).
		/// </summary>
		private Browser OpenViewer(int number)
		{
			// A number strictly above 2000 picks the deposit lookup and its grdDepositTransactions
			// grid, so 2001 is a deposit while 1001 goes to the transaction lookup.
			bool deposit = number > 2000;
			Browser lookup = new Browser(m_Site);
			lookup.Get("Applet.aspx?moniker=Welririx.Billing." + (deposit ? "TransactionDepositLookupApplet" : "TransactionLookupApplet"));
			lookup.Post("PerformSearch");
			// The position of the number's text in Keys() is used as the grid row index, so the
			// keys must be listed in the grid's row order after the search.
			int row = lookup.Keys().IndexOf(number.ToString());
			// Posts two actions at once, first selecting the row and then clicking its number. If
			// 1002 sat at index 1, this would post
			// "SelectRow(grdTransactions,1);OnClickTransactionNumber".
			lookup.Post("SelectRow(" + (deposit ? "grdDepositTransactions," : "grdTransactions,") + row + ");OnClickTransactionNumber");
			// The viewer window opened by that click is returned, and the tests post their actions
			// to it.
			return lookup.OpenChild();
		}

		/// <summary>
		/// Rows that pass "" for approvals or journal effectively check only header and section,
		/// because Assert.Contains with an empty string always passes.
		/// </summary>
		[Theory]
		[InlineData(1001, "TRANSACTION # 1001 ($25.00) Credit - Adjustment Processed By Carl Diaz", "ADJUSTMENT PROCESSED Approved by Carl Diaz on 01/20/2026 10:00:00 Credit Adjustment Type ADJCR - Billing error <credit>",
			"APPROVAL HISTORY Submitted by Alice Baker on 1/15/2026 9:00:00 AM Submission Comments: Customer reported <high> usage Rejected by Carl Diaz", "Approval Comments: Photo received JOURNAL Journal #2 Debit Budget #GL-4100-01 Credit Budget #GL-1200-02 ")]
		[InlineData(1002, "$120.50 Debit - Payment Voided", "Account # A-1001 Bill # B-5001 Line Item WTR - Water usage ", "", "")]
		[InlineData(1003, "Overpayment Reversed", "Batch # PB-302 Trace # TR-9002 ", "", "")]
		[InlineData(1004, "Payment Reversed", "Bill # B-5001 Line Item WTR", "", "")]
		[InlineData(1005, "Payment Payment", "Bill # B-5001 Line Item WTR - Water usage Batch # PB-301 Trace # TR-9001 JOURNAL Journal #3", "", "")]
		[InlineData(1006, "AdjustmentWrite Corrected", "Credit AdjustmentWrite Corrected Transaction # 1009 ", "", "")]
		[InlineData(1007, "Adjustment Corrected", "Bill # B-5002 Line Item TAX - Property tax levy", "", "")]
		[InlineData(1008, "Payment Transferred", "Credit Payment Transferred Transaction # 1005 ", "", "")]
		[InlineData(1009, "ADJUSTMENTWRITE PROCESSED", "Credit Adjustment Type WOFF - Small balance write-off", "", "")]
		[InlineData(1010, "$30.00 Debit - Transfer Transfer", "($20.00) Credit transferred to Account # A-1002 ($10.00) Credit transferred to Account # A-2001 JOURNAL", "", "")]
		[InlineData(1011, "($20.00) Credit - Transfer Transfer", "($30.00) Credit transferred from Account # A-1001 ", "", "")]
		[InlineData(1013, "Overpayment Reversed", "Credit Adjustment Type WOFF - Small balance write-off ", "", "")]
		public void AccountTransactionViewerShowsTheSectionsOfItsTypeAndJournal(int number, string header, string section, string approvals, string journal)
		{
			string text = OpenViewer(number).Text();

			Assert.Contains(header, text);
			Assert.Contains(section, text);
			Assert.Contains(approvals, text);
			Assert.Contains(journal, text);
			// No account transaction viewer in these rows may show this text, whatever its type.
			Assert.DoesNotContain("Resubmitted by a job", text);
		}

		/// <summary>
		/// Transaction 2002 appears twice so its long text can be checked in two parts.
		/// </summary>
		[Theory]
		[InlineData(2001, "DEPOSIT TRANSACTION # 2001 $100.00 Debit - Deposit Payment By Alice Baker", "Bill # B-5001 Line Item WTR - Water usage Batch # PB-301 Trace # TR-9001 JOURNAL Journal #4 Debit Budget #GL-1010-00")]
		[InlineData(2002, "Adjustment Processed", "Bill # B-5002 Line Item TAX - Property tax levy ADJUSTMENT PROCESSED Approved by Carl Diaz on 03/03/2026 08:20:00 Credit Adjustment Type ADJCR - Billing error <credit> APPROVAL HISTORY Submitted by Alice Baker")]
		[InlineData(2002, "Rejected by Dana Evans on 3/2/2026 9:30:00 AM Rejection Comments: Wrong amount Approved by Carl Diaz", "JOURNAL Journal #5")]
		[InlineData(2003, "Deposit Voided", "Bill # B-5003 Line Item WTR")]
		[InlineData(2004, "DepositRefund Reversed", "Bill # B-6001 Line Item PEN - Late penalty")]
		[InlineData(2005, "Deposit Corrected", "Debit Deposit Corrected Transaction # 2001")]
		[InlineData(2006, "Adjustment Transferred", "Credit Adjustment Transferred Transaction # 2002")]
		public void DepositTransactionViewerShowsTheSectionsOfItsTypeAndJournal(int number, string header, string section)
		{
			string text = OpenViewer(number).Text();

			Assert.Contains(header, text);
			Assert.Contains(section, text);
		}

		[Theory]
		[InlineData(1002, "OnClickAccountNumber", "Account #: A-1001 Name: Jane Smith")]
		[InlineData(1002, "OnClickBillNumber", "Bill #: B-5001 Bill type: WATER")]
		[InlineData(1005, "OnClickBatchNumber", "Batch #: PB-301 Batch date: 2026-02-10")]
		[InlineData(1005, "OnClickPaymentTraceNumber", "Trace #: TR-9001 Batch #: PB-301")]
		[InlineData(1006, "OnClickReferenceTransactionNumber", "TRANSACTION # 1009")]
		[InlineData(1001, "OnClickAdjustmentTypeSetup", "Adjustment type: ADJCR")]
		[InlineData(1013, "OnClickSourceAdjustmentTypeSetup", "Adjustment type: WOFF")]
		[InlineData(1010, "OnClickXferAccountNumber(4)", "Account #: A-2001 Name: Lee Chen")]
		[InlineData(1011, "OnClickXferAccountNumber(2)", "Account #: A-1001")]
		[InlineData(2001, "OnClickPaymentTraceNumber", "Trace #: TR-9001")]
		[InlineData(2002, "OnClickBillNumber", "Bill #: B-5002")]
		[InlineData(2005, "OnClickReferenceTransactionNumber", "DEPOSIT TRANSACTION # 2001")]
		public void EachLinkOfTheViewerOpensItsViewer(int number, string link, string expected)
		{
			Browser viewer = OpenViewer(number);
			// Requires the page to render the link as a __doPostBack carrying exactly this
			// argument, such as OnClickXferAccountNumber(4) for 1010, before the test posts it.
			Assert.Contains("__doPostBack('', '" + link + "')", viewer.Html);

			viewer.Post(link);

			// The link opens its own child window of the viewer, and that window's text must hold
			// the expected fields.
			Assert.Contains(expected, viewer.OpenChild().Text());
		}

		[Fact]
		public void PreviousAndNextWalkTheLookupsRowsAndCloseClosesTheWindow()
		{
			Browser viewer = OpenViewer(1002);
			// The viewer must offer printing through script.
			Assert.Contains("window.print()", viewer.Html);
			// Starting at 1002, Next reaches 1003, which is the next row in the lookup's order.
			viewer.Post("InfoNext");
			Assert.Contains("TRANSACTION # 1003", viewer.Text());
			viewer.Post("InfoPrevious");
			viewer.Post("InfoPrevious");
			Assert.Contains("TRANSACTION # 1001", viewer.Text());
			// A third Previous from 1001 stays on 1001, so Previous does not wrap past the first
			// row.
			viewer.Post("InfoPrevious");
			Assert.Contains("TRANSACTION # 1001", viewer.Text());

			Browser deposit = OpenViewer(2006);
			deposit.Post("InfoPrevious");
			Assert.Contains("DEPOSIT TRANSACTION # 2005", deposit.Text());
			// From 2005, two Next steps end on 2006, so Next stays on the last row instead of
			// wrapping.
			deposit.Post("InfoNext");
			deposit.Post("InfoNext");
			Assert.Contains("DEPOSIT TRANSACTION # 2006", deposit.Text());

			deposit.Post("Close");
			// Close answers with script that closes the window.
			Assert.Contains("window.close()", deposit.Html);
		}
	}
}
