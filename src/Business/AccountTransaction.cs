using System;
using System.Data;
using Welririx.Core;

namespace Welririx.Billing
{
	/// <summary>
	/// A transaction on an account. Set <see cref="TransactionNumber"/>, then LoadByKey; the records
	/// it refers to are empty when it refers to none.
	/// </summary>
	public class AccountTransaction : IAccountTransaction
	{
		private long m_ReferenceNumber;
		private IAccountTransaction m_ReferenceTransaction;

		public AccountTransaction()
		{
			Load(null);
		}

		public long TransactionNumber { get; set; }
		public TransactionType TransactionType { get; private set; }
		public TransactionDesignator TransactionDesignator { get; private set; }
		public decimal Amount { get; private set; }
		public DateTime TransactionDateTime { get; private set; }
		public Employee TransactionBy { get; private set; }
		public Account Account { get; private set; }
		public LineItem LineItem { get; private set; }
		public Payment Payment { get; private set; }
		public Adjustment Adjustment { get; private set; }

		public string TransactionTypeInString
		{
			get { return TransactionType.ToString(); }
		}

		public string TransactionDesignatorInString
		{
			get { return TransactionDesignator.ToString(); }
		}

		/// <summary>
		/// The transaction this one refers to, loaded when first read; empty when there is none.
		/// </summary>
		public IAccountTransaction ReferenceTransaction
		{
			get
			{
				if (m_ReferenceTransaction == null)
				{
					AccountTransaction reference = new AccountTransaction { TransactionNumber = m_ReferenceNumber };
					reference.LoadByKey();
					m_ReferenceTransaction = reference;
				}
				return m_ReferenceTransaction;
			}
		}

		/// <summary>
		/// Loads the transaction of <see cref="TransactionNumber"/>; a number that has no row is a
		/// success that found no data.
		/// </summary>
		public Result LoadByKey()
		{
			DataRow row = Records.Load("ACCOUNTTRANSACTION", "TRANSACTIONNUMBER", TransactionNumber);
			Load(row);
			return row == null ? Result.NoDataFound : Result.Success;
		}

		private void Load(DataRow p_oRow)
		{
			TransactionType = (TransactionType)Records.Key(p_oRow, "TRANSACTIONTYPE");
			TransactionDesignator = (TransactionDesignator)Records.Key(p_oRow, "TRANSACTIONDESIGNATOR");
			Amount = Records.Amount(p_oRow, "AMOUNT");
			TransactionDateTime = Records.Date(p_oRow, "TRANSACTIONDATETIME");
			TransactionBy = new Employee(Records.Key(p_oRow, "TRANSACTIONBY"));
			Account = new Account(Records.Key(p_oRow, "ACCOUNTKEY"));
			LineItem = new LineItem(Records.Key(p_oRow, "LINEITEMKEY"));
			Payment = new Payment(Records.Key(p_oRow, "PAYMENTKEY"));
			Adjustment = new Adjustment(Records.Key(p_oRow, "ADJUSTMENTKEY"));
			m_ReferenceNumber = Records.Key(p_oRow, "REFERENCETRANSACTION");
			m_ReferenceTransaction = null;
		}
	}
}
