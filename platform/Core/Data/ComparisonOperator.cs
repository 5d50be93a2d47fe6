namespace Welririx.Core.Data
{
	/// <summary>
	/// How an operative compares its common ID with its value. Equal and Equals, and the two spellings
	/// of the ordered comparisons, are the same test.
	/// </summary>
	public enum ComparisonOperator
	{
		Equal,
		Equals,
		GreaterThan,
		GreaterThanEqual,
		GreaterThanOrEqualTo,
		LessThanEqual,
		LessThanOrEqualTo,
		BeginsWith,
		Contains,
		IsNull,
		IsNotNull,
		OneOf,
		NotOneOf
	}
}
