/*
 * Checks the business components against the sample data in a test database. Each test loads a
 * transaction, deposit transaction, collection or journal by key, then asserts on the linked
 * records reached through its properties. The last test reads the site's source files for quoted
 * common IDs and confirms that each one is a column of its search view.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Welririx.Core.Data;
using Welririx.Resources;
using Xunit;

namespace Welririx.Billing.Tests
{
	/// <summary>
	/// The business components and the search views, on the sample data.
	/// </summary>
	public class BusinessTests
	{
		public BusinessTests()
		{
			// Use has an empty body. Calling it runs TestDatabase's static constructor first,
			// which points Database.ConnectionString at a fresh temporary copy of billing.sql
			// before any load runs.
			TestDatabase.Use();
		}

		[Fact]
		public void AccountTransactionLoadsWithItsRecords()
		{
			AccountTransaction payment = new AccountTransaction { TransactionNumber = 1005 };
			Assert.True(payment.LoadByKey().IsSuccess);
			Assert.Equal(TransactionType.Payment, payment.TransactionType);
			Assert.Equal(-50m, payment.Amount);
			Assert.Equal("Alice Baker", payment.TransactionBy.Name);
			Assert.Equal("A-1001", payment.Account.Number);
			Assert.Equal("B-5001", payment.LineItem.Bill.BillNumber);
			Assert.Equal("WTR", payment.LineItem.LineItemSetup.Code);
			Assert.Equal("TR-9001", payment.Payment.TraceNumber);
			Assert.Equal("PB-301", payment.Payment.PaymentBatch.Number);
			// A payment carries no adjustment, yet its Adjustment record is still present with key
			// 0, so reading it needs no null check.
			Assert.Equal(0, payment.Adjustment.AdjustmentKey);

			AccountTransaction write = new AccountTransaction { TransactionNumber = 1013 };
			write.LoadByKey();
			// Checks a record reached two links deep, through the reference transaction's
			// adjustment.
			Assert.Equal("XX", write.ReferenceTransaction.Adjustment.AdjustmentTypeSetup.Designation);

			AccountTransaction processed = new AccountTransaction { TransactionNumber = 1001 };
			processed.LoadByKey();
			// The approvals must come back in exactly this order. Joining their statuses with
			// spaces compares the whole sequence in one assertion.
			Assert.Equal("Submitted Rejected Approved Submitted", string.Join(" ", processed.Adjustment.AdustmentApprovals.Select(approval => approval.Status)));
			Assert.Equal("Need a meter photo", processed.Adjustment.AdustmentApprovals[1].RejectionComments.Text);
			// The fourth approval's submitter is expected to have a blank employee ID. Trim lets a
			// padded value compare equal to the empty string.
			Assert.Equal("", processed.Adjustment.AdustmentApprovals[3].SubmittedBy.EmployeeID.Trim());
		}

		[Fact]
		public void DepositTransactionLoadsWithItsRecords()
		{
			DepositTransaction processed = new DepositTransaction { DepositTransactionNumber = 2002 };
			Assert.True(processed.LoadByKey().IsSuccess);
			Assert.Equal("B-5002", processed.LineItem.Bill.BillNumber);
			Assert.Equal("CR", processed.DepositAdjustment.AdjustmentTypeSetup.Designation);
			Assert.Equal(3, processed.DepositAdjustment.DepositAdustmentApprovals.GetTotalCount());
			Assert.Equal("Dana", processed.DepositAdjustment.DepositAdustmentApprovals[1].RejectedBy.Contact.Identity.FirstName);

			DepositTransaction corrected = new DepositTransaction { DepositTransactionNumber = 2005 };
			corrected.LoadByKey();
			Assert.Equal(100m, corrected.ReferenceDepositTransactionNo.TransactionAmount);
		}

		[Fact]
		public void AMissingKeyIsNoDataFoundWithEmptyRecords()
		{
			AccountTransaction missing = new AccountTransaction { TransactionNumber = 999 };
			Welririx.Core.Result result = missing.LoadByKey();
			// A missing key is not a failure: the result is a success that is also flagged no data
			// found. The linked records below still exist, with zero keys.
			Assert.True(result.IsSuccess && result.IsNoDataFound);
			Assert.Equal(0, missing.Account.AccountKey);
			Assert.Equal(0, missing.LineItem.Bill.BillKey);
			Assert.Equal(0L, missing.ReferenceTransaction.TransactionNumber);
			Assert.True(new DepositTransaction { DepositTransactionNumber = 1 }.LoadByKey().IsNoDataFound);
			Assert.True(new Journal { JournalKey = 999 }.Load().IsNoDataFound);
		}

		[Fact]
		public void CollectionAndJournalLoadsFindTheirRows()
		{
			AccountTransactionCollection transfers = new AccountTransactionCollection { ReferenceTransaction = 1010 };
			Assert.True(transfers.Load().IsSuccess);
			// Loading by reference transaction 1010 must return exactly two transactions, in
			// account order A-1002 then A-2001.
			Assert.Equal(new[] { "A-1002", "A-2001" }, transfers.Cast<IAccountTransaction>().Select(t => t.Account.Number));

			JournalCollection journals = new JournalCollection();
			// Both arguments filter: 2001 with "D" finds one journal, and 2001 with "A" finds
			// none.
			journals.LoadByTransactionNumber(2001, "D");
			Assert.Equal(1, journals.Count);
			// The collection row supplies only the key; loading a fresh Journal by that key fills
			// in its budget numbers.
			Journal journal = new Journal { JournalKey = journals[0].JournalKey };
			journal.Load();
			Assert.Equal("GL-2300-01", journal.CreditBudgetNumber);
			// Reusing the collection must leave a count of 0, so a second load replaces the rows
			// rather than appending to them.
			journals.LoadByTransactionNumber(2001, "A");
			Assert.Equal(0, journals.Count);
		}

		[Fact]
		public void EveryCommonIDTheScreensUseIsAColumnOfItsView()
		{
			// Only the top-level files in src are scanned, and only those ending in .cs or .ascx.
			string[] files = Directory.GetFiles(Path.Combine(Site.Root, "src")).Where(f => f.EndsWith(".cs") || f.EndsWith(".ascx")).ToArray();
			// Captures quoted text that starts with one of five entity names followed by a dotted
			// path, such as "Bill.BillNumber".
			string[] ids = files.SelectMany(f => Regex.Matches(File.ReadAllText(f), "\"((AccountTransaction|DepositTransaction|Bill|BillType|Account)\\.[A-Za-z.]+)\"").Cast<Match>())
				.Select(m => m.Groups[1].Value).Where(id => !id.StartsWith("Welririx")).Distinct().ToArray();
			// Guards against the pattern matching nothing, which would let the loop below pass
			// without checking anything.
			Assert.Contains("AccountTransaction.LineItem.Bill.BillType.BillType", ids);

			foreach (string id in ids)
			{
				// The view is the ID's first segment plus "Search". For example,
				// AccountTransaction.LineItem.Bill.BillType.BillType is looked up in
				// AccountTransactionSearch. WHERE 0 = 1 returns the columns without any rows, and
				// the id is passed as the message to name the failing ID.
				Assert.True(Database.Query("SELECT * FROM [" + id.Split('.')[0] + "Search] WHERE 0 = 1").Columns.Contains(id), id);
			}
			// BILLINGFAMILY is outside the scan's pattern, so it is checked directly.
			Assert.True(Database.Query("SELECT * FROM BillTypeSearch WHERE 0 = 1").Columns.Contains("BILLINGFAMILY"));
		}
	}
}
