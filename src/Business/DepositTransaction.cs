using System;
using System.Data;
using Welririx.Core;

namespace Welririx.Billing
{
	/// <summary>
	/// A transaction on an account's deposit. Set <see cref="DepositTransactionNumber"/>, then
	/// LoadByKey; the records it refers to are empty when it refers to none.
	/// </summary>
	public class DepositTransaction : IDepositTransaction
	{
		private long m_ReferenceNumber;
		private IDepositTransaction m_ReferenceTransaction;

		public DepositTransaction()
		{
			Load(null);
		}

		public long DepositTransactionNumber { get; set; }
		public TransactionType TransactionType { get; private set; }
		public TransactionDesignator TransactionDesignator { get; private set; }
		public decimal TransactionAmount { get; private set; }
		public DateTime TransactionDateTime { get; private set; }
		public Employee TransactionBy { get; private set; }
		public Account Account { get; private set; }
		public LineItem LineItem { get; private set; }
		public Payment Payment { get; private set; }
		public DepositAdjustment DepositAdjustment { get; private set; }

		public string TransactionTypeInString
		{
			get { return TransactionType.ToString(); }
		}

		public string TransactionDesignatorInString
		{
			get { return TransactionDesignator.ToString(); }
		}

		/// <summary>
		/// The deposit transaction this one refers to, loaded when first read; empty when there is none.
		/// </summary>
		public IDepositTransaction ReferenceDepositTransactionNo
		{
			get
			{
				if (m_ReferenceTransaction == null)
				{
					DepositTransaction reference = new DepositTransaction { DepositTransactionNumber = m_ReferenceNumber };
					reference.LoadByKey();
					m_ReferenceTransaction = reference;
				}
				return m_ReferenceTransaction;
			}
		}

		/// <summary>
		/// Loads the transaction of <see cref="DepositTransactionNumber"/>; a number that has no row
		/// is a success that found no data.
		/// </summary>
		public Result LoadByKey()
		{
			DataRow row = Records.Load("DEPOSITTRANSACTION", "DEPOSITTRANSACTIONNUMBER", DepositTransactionNumber);
			Load(row);
			return row == null ? Result.NoDataFound : Result.Success;
		}

		private void Load(DataRow p_oRow)
		{
			TransactionType = (TransactionType)Records.Key(p_oRow, "TRANSACTIONTYPE");
			TransactionDesignator = (TransactionDesignator)Records.Key(p_oRow, "TRANSACTIONDESIGNATOR");
			TransactionAmount = Records.Amount(p_oRow, "TRANSACTIONAMOUNT");
			TransactionDateTime = Records.Date(p_oRow, "TRANSACTIONDATETIME");
			TransactionBy = new Employee(Records.Key(p_oRow, "TRANSACTIONBY"));
			Account = new Account(Records.Key(p_oRow, "ACCOUNTKEY"));
			LineItem = new LineItem(Records.Key(p_oRow, "LINEITEMKEY"));
			Payment = new Payment(Records.Key(p_oRow, "PAYMENTKEY"));
			DepositAdjustment = new DepositAdjustment(Records.Key(p_oRow, "ADJUSTMENTKEY"));
			m_ReferenceNumber = Records.Key(p_oRow, "REFERENCEDEPOSITTRANSACTION");
			m_ReferenceTransaction = null;
		}
	}
}
