namespace Welririx.Core
{
	/// <summary>
	/// How serious a <see cref="Result"/> is; only Error makes a result unsuccessful.
	/// </summary>
	public enum ResultSeverity
	{
		Success = 0,
		Information = 1,
		Warning = 2,
		Error = 3
	}
}
