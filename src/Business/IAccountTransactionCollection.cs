using System.Collections;
using Welririx.Core;

namespace Welririx.Billing
{
	/// <summary>
	/// The account transactions whose reference is <see cref="ReferenceTransaction"/>.
	/// </summary>
	public interface IAccountTransactionCollection : IEnumerable
	{
		long ReferenceTransaction { get; set; }
		int Count { get; }

		Result Load();
	}
}
