/*
 * Loads the account transactions that point at one reference number: Load queries their numbers in
 * ascending order, then fills each one through AccountTransaction.LoadByKey.
 */
using System.Collections.Generic;
using System.Data;
using Welririx.Core;
using Welririx.Core.Data;

namespace Welririx.Billing
{
	/// <summary>
	/// The account transactions whose reference is <see cref="ReferenceTransaction"/>, in number order.
	/// </summary>
	public class AccountTransactionCollection : List<IAccountTransaction>, IAccountTransactionCollection
	{
		public long ReferenceTransaction { get; set; }

		public Result Load()
		{
			Result result = Result.Success;
			// Clearing first makes a repeated Load replace the list rather than append to it.
			Clear();
			foreach (DataRow row in Database.Query("SELECT TRANSACTIONNUMBER FROM ACCOUNTTRANSACTION WHERE REFERENCETRANSACTION = @p1 ORDER BY TRANSACTIONNUMBER", ReferenceTransaction).Rows)
			{
				AccountTransaction transaction = new AccountTransaction { TransactionNumber = Records.Key(row, "TRANSACTIONNUMBER") };
				// A NoDataFound from LoadByKey is added into the result, yet the transaction is
				// still added to the list.
				result += transaction.LoadByKey();
				Add(transaction);
			}
			return result;
		}
	}
}
