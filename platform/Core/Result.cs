using System;
using System.Collections.Generic;

namespace Welririx.Core
{
	/// <summary>
	/// The outcome of an operation. Results are accumulated with <c>+</c>: the sum keeps the worst
	/// severity and every message, and is no-data-found when either part is.
	/// </summary>
	public class Result
	{
		#region Fields

		private readonly List<string> m_Messages = new List<string>();

		#endregion

		#region Constructors

		/// <summary>
		/// A result raised by <paramref name="source"/>.
		/// </summary>
		public Result(object source, long code, ResultSeverity severity, string message)
			: this(code, severity, message)
		{
			Source = source;
		}

		/// <summary>
		/// A result with a code, a severity and a message.
		/// </summary>
		public Result(long code, ResultSeverity severity, string message)
		{
			Code = code;
			Severity = severity;
			if (!String.IsNullOrEmpty(message))
			{
				m_Messages.Add(message);
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// A new successful result.
		/// </summary>
		public static Result Success
		{
			get { return new Result(0, ResultSeverity.Success, null); }
		}

		/// <summary>
		/// A new successful result of a load that found no row.
		/// </summary>
		public static Result NoDataFound
		{
			get { return new Result(0, ResultSeverity.Success, null) { IsNoDataFound = true }; }
		}

		public object Source { get; private set; }

		public long Code { get; private set; }

		public ResultSeverity Severity { get; private set; }

		/// <summary>
		/// True unless an error was accumulated.
		/// </summary>
		public bool IsSuccess
		{
			get { return Severity < ResultSeverity.Error; }
		}

		/// <summary>
		/// True for a successful load that found no row.
		/// </summary>
		public bool IsNoDataFound { get; private set; }

		/// <summary>
		/// The messages accumulated, one a line.
		/// </summary>
		public string Message
		{
			get { return String.Join(Environment.NewLine, m_Messages); }
		}

		#endregion

		#region Operators

		/// <summary>
		/// Accumulates two results.
		/// </summary>
		public static Result operator +(Result left, Result right)
		{
			if (left == null) return right ?? Success;
			if (right == null) return left;
			Result result = new Result(0, ResultSeverity.Success, null);
			Result worst = right.Severity > left.Severity ? right : left;
			result.Source = worst.Source;
			result.Code = worst.Code;
			result.Severity = worst.Severity;
			result.IsNoDataFound = left.IsNoDataFound || right.IsNoDataFound;
			result.m_Messages.AddRange(left.m_Messages);
			result.m_Messages.AddRange(right.m_Messages);
			return result;
		}

		#endregion

		public override string ToString()
		{
			return Severity + " " + Code + ": " + Message;
		}
	}
}
