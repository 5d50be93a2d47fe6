using System.Collections.Generic;

namespace Welririx.Billing
{
	/// <summary>
	/// Deposit transactions; the deposit lookup keeps one among its components.
	/// </summary>
	public class DepositTransactionCollection : List<IDepositTransaction>
	{
	}
}
