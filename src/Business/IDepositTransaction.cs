using System;
using Welririx.Core;

namespace Welririx.Billing
{
	/// <summary>
	/// A transaction on an account's deposit, loaded by its number, with the records it refers to.
	/// </summary>
	public interface IDepositTransaction
	{
		long DepositTransactionNumber { get; set; }
		TransactionType TransactionType { get; }
		string TransactionTypeInString { get; }
		string TransactionDesignatorInString { get; }
		decimal TransactionAmount { get; }
		DateTime TransactionDateTime { get; }
		Employee TransactionBy { get; }
		Account Account { get; }
		LineItem LineItem { get; }
		Payment Payment { get; }
		DepositAdjustment DepositAdjustment { get; }
		IDepositTransaction ReferenceDepositTransactionNo { get; }

		Result LoadByKey();
	}
}
