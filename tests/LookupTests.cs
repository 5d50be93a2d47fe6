/*
 * Drives the transaction and deposit transaction lookup pages on the running site. Each test opens
 * its own Browser session on the shared Site fixture and posts search, clear or popup commands. It
 * then compares the first cell of each grid row with transaction numbers from the sample data.
 * Pickers and viewers are followed as child browsers through the page's window.open script.
 * Closing one posts ChildClosed back to the parent.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Welririx.Billing.Tests
{
	/// <summary>
	/// The transaction lookup and the deposit transaction lookup, driven through their pages.
	/// </summary>
	[Collection("Site")]
	public class LookupTests
	{
		private const string m_LOOKUP = "Applet.aspx?moniker=Welririx.Billing.TransactionLookupApplet";
		private const string m_DEPOSITLOOKUP = "Applet.aspx?moniker=Welririx.Billing.TransactionDepositLookupApplet";
		/// <summary>
		/// Shared by every class in the "Site" collection, so the host process is started once for
		/// all of these tests.
		/// </summary>
		private readonly Site m_Site;

		public LookupTests(Site site)
		{
			m_Site = site;
		}

		/// <summary>
		/// Each call builds a Browser with its own cookie container, so tests never share a server
		/// session.
		/// </summary>
		private Browser Open(string url)
		{
			Browser browser = new Browser(m_Site);
			browser.Get(url);
			return browser;
		}

		[Fact]
		public void TransactionLookupSearchesWithoutCriteriaAndHidesDesignations3And5()
		{
			Browser lookup = Open(m_LOOKUP);
			// The transaction type list must not offer the Deposit options with values 3 and 5.
			Assert.DoesNotContain("<option value=\"3\">Deposit", lookup.Html);
			Assert.DoesNotContain("<option value=\"5\">Deposit Refund", lookup.Html);

			lookup.Post("PerformSearch");

			// With no criteria the search lists 1001 through 1013 in order. 1014 appears only when
			// system transactions are included, as the theory below shows.
			Assert.Equal(Enumerable.Range(1001, 13).Select(n => n.ToString()), lookup.Keys());
		}

		/// <summary>
		/// Each row sets one field and searches. Expected keys are space-separated, and dates are
		/// written as MM/dd/yyyy.
		/// </summary>
		[Theory]
		[InlineData("ddbTransactionType", "3", "1003 1004 1013")]
		[InlineData("ddbTransactionDesignation", "4", "1003 1013")]
		[InlineData("chkIncludeSystemTransactions", "on", "1001 1002 1003 1004 1005 1006 1007 1008 1009 1010 1011 1012 1013 1014")]
		[InlineData("ebTransactionFrom", "1005", "1005 1006 1007 1008 1009 1010 1011 1012 1013")]
		[InlineData("ebTransactionTo", "1002", "1001 1002")]
		[InlineData("ebTransactionDateFrom", "04/01/2026", "1010 1011 1012 1013")]
		[InlineData("ebTransactionDateTo", "01/31/2026", "1001")]
		[InlineData("ebTransactionDateTo", "01/20/2026", "1001")]
		[InlineData("ebBillNumber", "B-5002", "1007")]
		[InlineData("ebBillType", "WATER", "1002 1004 1005")]
		[InlineData("ebAccountNumber", "A-2001", "1006 1009 1012 1013")]
		public void TransactionLookupFiltersByEachCriterion(string field, string value, string expected)
		{
			Browser lookup = Open(m_LOOKUP);

			// Post finds the form field whose name ends with the given ID, so the prefixes the
			// page adds to names need not be known.
			lookup.Post("PerformSearch", field, value);

			Assert.Equal(expected, string.Join(" ", lookup.Keys()));
		}

		[Fact]
		public void TransactionLookupRefusesABadDateAndClears()
		{
			Browser lookup = Open(m_LOOKUP);
			// Month 13 and day 45 make the date invalid. The page shows one alert and an empty
			// grid instead of searching.
			lookup.Post("PerformSearch", "ebTransactionDateFrom", "13/45/2026");
			Assert.Equal(new[] { "Date from is not a valid date." }, lookup.Alerts());
			Assert.Empty(lookup.Rows());

			// The valid date 4/10/2026 comes back as 04/10/2026, so the page reformats what it
			// accepts.
			lookup.Post("PerformSearch", "ebTransactionDateFrom", "4/10/2026", "ebBillNumber", "B-5001", "ddbTransactionType", "3");
			Assert.Equal("04/10/2026", lookup.Value("ebTransactionDateFrom"));
			lookup.Post("OnClickClear");

			Assert.Equal("", lookup.Value("ebTransactionDateFrom"));
			Assert.Equal("", lookup.Value("ebBillNumber"));
			// The dropdown resets to "0", its no-selection value.
			Assert.Equal("0", lookup.Value("ddbTransactionType"));
		}

		/// <summary>
		/// Each row opens a picker, selects a zero-based row and closes it. For example, row 1 of
		/// the bill number grid is B-5002, the second bill. The parent box must then hold the
		/// picked value.
		/// </summary>
		[Theory]
		[InlineData(m_LOOKUP, "OnClickBillNumberPopup", "SelectRow(grdBillNumber,1);Close", "ebBillNumber", "B-5002")]
		[InlineData(m_LOOKUP, "OnClickBillTypePopup", "SelectRow(grdBillType,2);Close", "ebBillType", "PROPTAX")]
		[InlineData(m_LOOKUP, "OnClickAccountNumberPopup", "SelectRow(grdAccountNumber,2);Close", "ebAccountNumber", "A-2001")]
		[InlineData(m_DEPOSITLOOKUP, "OnClickBillNumberPopup", "SelectRow(grdBillNumber,3);Close", "ebBillNumber", "B-6001")]
		[InlineData(m_DEPOSITLOOKUP, "OnClickBillTypePopup", "SelectRow(grdBillType,0);Close", "ebBillType", "WATER")]
		[InlineData(m_DEPOSITLOOKUP, "OnClickAccountNumberPopup", "SelectRow(grdAccountNumber,1);Close", "ebAccountNumber", "A-1002")]
		public void LookupBoxesAreFilledFromTheirPickers(string url, string open, string pick, string box, string expected)
		{
			Browser lookup = Open(url);
			lookup.Post(open);
			Browser picker = lookup.OpenChild();

			picker.PickAndClose(lookup, pick);

			Assert.Equal(expected, lookup.Value(box));
		}

		[Theory]
		[InlineData("OnClickTransactionNumber", "TRANSACTION # 1007")]
		[InlineData("OnClickAccountNumber", "Account #: A-1002")]
		[InlineData("OnClickBillNumber", "Bill #: B-5002")]
		public void TransactionLookupRowOpensItsViewers(string command, string expected)
		{
			Browser lookup = Open(m_LOOKUP);
			lookup.Post("PerformSearch", "ebBillNumber", "B-5002");

			// Selecting a row and running a command are joined with a semicolon into one postback.
			// Row 0 of the B-5002 search is transaction 1007.
			lookup.Post("SelectRow(grdTransactions,0);" + command);

			Assert.Contains(expected, lookup.OpenChild().Text());
		}

		[Fact]
		public void ClosingAViewerRerunsTheTransactionSearch()
		{
			Browser lookup = Open(m_LOOKUP);
			lookup.Post("PerformSearch");
			lookup.Post("SelectRow(grdTransactions,0);OnClickTransactionNumber");
			Browser viewer = lookup.OpenChild();

			// Close is posted on the viewer. The ChildClosed postback on the parent also sets
			// transaction type 3, so the parent reruns its search and gets the same 1003 1004 1013
			// as the type-3 filter row above.
			viewer.PickAndClose(lookup, "Close", "ddbTransactionType", "3");

			Assert.Equal("1003 1004 1013", string.Join(" ", lookup.Keys()));
		}

		[Theory]
		[InlineData("PerformSearch", new string[0], "2001 2002 2003 2004 2005 2006")]
		[InlineData("PerformSearch", new[] { "ebBillNumber", "B-50" }, "2001 2002 2003")]
		[InlineData("PerformSearch", new[] { "ebBillType", "PROP" }, "2002")]
		[InlineData("PerformSearch", new[] { "ebAccountNumber", "A-10" }, "2001 2002 2003 2005 2006")]
		[InlineData("PerformSearch", new[] { "ddbDepositTransactionType", "4", "chkDepositIncludeSystemTransactions", "on" }, "2001 2007")]
		[InlineData("PerformSearch", new[] { "ebDepositTransactionFrom", "2003", "ebDepositTransactionTo", "2004" }, "2003 2004")]
		[InlineData("PerformSearch", new[] { "ebDepositTransactionDateFrom", "03/01/2026", "ebDepositTransactionDateTo", "03/31/2026" }, "2002 2003 2006")]
		[InlineData("PerformSearch", new[] { "ebDepositTransactionDateFrom", "03/01/2026", "ebDepositTransactionDateTo", "03/03/2026" }, "2002")]
		public void DepositLookupSearchesWithPrefixMatches(string command, string[] values, string expected)
		{
			Browser lookup = Open(m_DEPOSITLOOKUP);

			lookup.Post(command, values);

			Assert.Equal(expected, string.Join(" ", lookup.Keys()));
		}

		[Fact]
		public void DepositLookupClearsAndRefusesABadDate()
		{
			Browser lookup = Open(m_DEPOSITLOOKUP);
			// Account prefix A-2, type 3 and system transactions together narrow the list to 2004.
			lookup.Post("PerformSearch", "ebAccountNumber", "A-2", "ddbDepositTransactionType", "3", "chkDepositIncludeSystemTransactions", "on");
			Assert.Equal(new[] { "2004" }, lookup.Keys());

			lookup.Post("OnClickClear");
			Assert.Equal("", lookup.Value("ebAccountNumber"));
			Assert.Equal("0", lookup.Value("ddbDepositTransactionType"));
			// Form omits unchecked boxes, so the check box's name being absent means Clear
			// unchecked it.
			Assert.DoesNotContain(lookup.Form().Keys, name => name.EndsWith("chkDepositIncludeSystemTransactions"));
			// Clear leaves the grid as it was; 2004 is still listed without a new search.
			Assert.Equal(new[] { "2004" }, lookup.Keys());

			lookup.Post("PerformSearch", "ebDepositTransactionDateTo", "someday");
			Assert.Equal(new[] { "to is not a valid date." }, lookup.Alerts());
		}

		[Theory]
		[InlineData("OnClickTransactionNumber", "DEPOSIT TRANSACTION # 2002")]
		[InlineData("OnClickAccountNumber", "Account #: A-1002")]
		[InlineData("OnClickBillNumber", "Bill #: B-5002")]
		public void DepositLookupRowOpensItsViewers(string command, string expected)
		{
			Browser lookup = Open(m_DEPOSITLOOKUP);
			// Row 0 of the PROP search is 2002, whose account and bill are A-1002 and B-5002.
			lookup.Post("PerformSearch", "ebBillType", "PROP");

			lookup.Post("SelectRow(grdDepositTransactions,0);" + command);

			Assert.Contains(expected, lookup.OpenChild().Text());
		}
	}
}
