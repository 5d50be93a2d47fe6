namespace Welririx.Core.Data
{
	/// <summary>
	/// How conditions are joined.
	/// </summary>
	public enum Concatinator
	{
		And,
		Or
	}
}
