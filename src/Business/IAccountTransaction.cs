using System;
using Welririx.Core;

namespace Welririx.Billing
{
	/// <summary>
	/// A transaction on an account, loaded by its number, with the records it refers to.
	/// </summary>
	public interface IAccountTransaction
	{
		long TransactionNumber { get; set; }
		TransactionType TransactionType { get; }
		TransactionDesignator TransactionDesignator { get; }
		string TransactionTypeInString { get; }
		string TransactionDesignatorInString { get; }
		decimal Amount { get; }
		DateTime TransactionDateTime { get; }
		Employee TransactionBy { get; }
		Account Account { get; }
		LineItem LineItem { get; }
		Payment Payment { get; }
		Adjustment Adjustment { get; }
		IAccountTransaction ReferenceTransaction { get; }

		Result LoadByKey();
	}
}
