using System;

namespace Welririx.Core
{
	/// <summary>
	/// The values that stand for "no value" in each type.
	/// </summary>
	public static class NullDefault
	{
		public const string StringDefault = "";
		public const int IntDefault = 0;
		public const long LongDefault = 0;
		public const decimal DecimalDefault = 0m;
		public static readonly DateTime DateTimeDefault = DateTime.MinValue;
	}
}
