/*
 * Checks the platform pieces the billing screens build on. These are the where-clause building
 * from operatives, Converter's null defaults, Result accumulation, local strings for the
 * transaction viewer, and the child applet round trip. Parent is a minimal SearchApplet, also used
 * by PickerTests, that opens a child with chosen arguments and captures what the child hands back
 * on close.
 */
using System;
using System.Collections;
using System.Linq;
using Mono.Data.Sqlite;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Xunit;

namespace Welririx.Billing.Tests
{
	/// <summary>
	/// The platform rules the screens rest on.
	/// </summary>
	public class PlatformTests
	{
		[Fact]
		public void OperativesBuildSqlWithEveryValueAsAParameter()
		{
			DBOperativeCollection expiry = new DBOperativeCollection();
			// The two expiry conditions are joined by Or inside a nested group, and the group
			// joins the outer list with And.
			expiry.Add(new IDOperativeByCommonID("Billing", "BillType.ExpireDate", ComparisonOperator.GreaterThan, new DateTime(2026, 12, 14)));
			expiry.Add(new IDOperativeByCommonID("Billing", "BillType.ExpireDate", ComparisonOperator.IsNull, "null"));
			DBOperativeCollection where = new DBOperativeCollection();
			where.Add(new IDOpNestCollection(expiry, Concatinator.Or, Concatinator.And));
			where.Add(new IDOperativeByCommonID("Billing", "BillType.EffectiveDate", ComparisonOperator.IsNotNull, "null"));
			where.Add(new IDOperativeByCommonID("Billing", "A.Equal", ComparisonOperator.Equals, 'N'));
			where.Add(new IDOperativeByCommonID("Billing", "A.From", ComparisonOperator.GreaterThanOrEqualTo, 100L));
			where.Add(new IDOperativeByCommonID("Billing", "A.To", ComparisonOperator.LessThanEqual, 200));
			where.Add(new IDOperativeByCommonID("Billing", "A.Begins", ComparisonOperator.BeginsWith, "B-5_"));
			where.Add(new IDOperativeByCommonID("Billing", "A.Contains", ComparisonOperator.Contains, "x%"));
			where.Add(new IDOperativeByCommonID("Billing", "A.Keys", ComparisonOperator.OneOf, new ArrayList { 2, 3 }));
			where.Add(new IDOperativeByCommonID("Billing", "A.Keys", ComparisonOperator.NotOneOf, new ArrayList { 4 }));
			// The command only collects parameters; they are numbered @p1 upward in the order the
			// values appear.
			SqliteCommand command = new SqliteCommand();

			string sql = where.ToWhereClause(command);

			// IsNull and IsNotNull add no parameter, and OneOf expands into one parameter per list
			// element.
			Assert.Equal(" WHERE ([BillType.ExpireDate] > @p1 OR [BillType.ExpireDate] IS NULL) AND [BillType.EffectiveDate] IS NOT NULL"
				+ " AND [A.Equal] = @p2 AND [A.From] >= @p3 AND [A.To] <= @p4 AND [A.Begins] LIKE @p5 ESCAPE '\\'"
				+ " AND [A.Contains] LIKE @p6 ESCAPE '\\' AND [A.Keys] IN (@p7,@p8) AND [A.Keys] NOT IN (@p9)", sql);
			// The date is stored as text and the char 'N' as a string. BeginsWith escapes _ and
			// appends %, giving B-5\_%. Contains escapes % and wraps the text in %, giving %x\%%.
			Assert.Equal(new object[] { "2026-12-14 00:00:00", "N", 100L, 200, "B-5\\_%", "%x\\%%", 2, 3, 4 },
				command.Parameters.Cast<SqliteParameter>().Select(parameter => parameter.Value));
			// An empty collection yields an empty string, with no bare WHERE.
			Assert.Equal("", new DBOperativeCollection().ToWhereClause(command));
		}

		[Fact]
		public void ConverterGivesTheNullDefaultForWhatDoesNotConvert()
		{
			// Input that does not convert gives the type's null default: 0 for null, DBNull and
			// "12x", and "" for a DBNull string.
			Assert.Equal(NullDefault.IntDefault, NullDefault.LongDefault);
			Assert.Equal(0L, Converter.CastToLong(null));
			Assert.Equal(0L, Converter.CastToLong(DBNull.Value));
			Assert.Equal(0, Converter.CastToInt("12x"));
			Assert.Equal(1500L, Converter.ConvertToInt64("1500"));
			Assert.Equal("", Converter.CastToString(DBNull.Value));
			Assert.Equal("False", Converter.CastToString(false));
			Assert.True(Converter.StringToBoolean("True"));
			Assert.False(Converter.StringToBoolean("N"));
		}

		[Fact]
		public void ResultsAccumulateTheWorstSeverityAndNoDataFound()
		{
			Result result = Result.Success;
			// Adding NoDataFound to Success keeps the result successful but flags it.
			result += Result.NoDataFound;
			Assert.True(result.IsSuccess && result.IsNoDataFound);

			// The error makes the result fail, and adding Success afterwards does not undo that.
			// The error's code and message are kept.
			result += new Result(this, 7, ResultSeverity.Error, "failed");
			result += Result.Success;

			Assert.False(result.IsSuccess);
			Assert.Equal(7, result.Code);
			Assert.Equal("failed", result.Message);
		}

		[Fact]
		public void LocalStringsHoldEveryMessageTheViewerShows()
		{
			TransactionInfoViewerApplet viewer = new TransactionInfoViewerApplet();
			string source = System.IO.File.ReadAllText(System.IO.Path.Combine(Site.Root, "src/TransactionInfoViewerApplet.cs"));
			// Finds every DisplayMessage call with a literal message ID in the viewer's source.
			foreach (string id in System.Text.RegularExpressions.Regex.Matches(source, "DisplayMessage\\(\"(\\w+)\"\\)").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value))
			{
				string text = id;
				// text starts out as the ID. Success plus a changed text shows that a real string
				// was found.
				Assert.True(ServerApplication.Strings.LoadLocalString(ref text, viewer, id).IsSuccess, id);
				Assert.NotEqual(id, text);
			}
			string unknown = "x";
			// An unknown ID fails and leaves the ref argument untouched.
			Assert.False(ServerApplication.Strings.LoadLocalString(ref unknown, viewer, "NoSuchMessage").IsSuccess);
			Assert.Equal("x", unknown);
		}

		/// <summary>
		/// An applet that opens a child with the arguments it is given.
		/// </summary>
		public class Parent : Welririx.Search.SearchApplet
		{
			/// <summary>
			/// Holds the arguments the child passed back when it closed.
			/// </summary>
			public object[] Closed;
			private int m_Opened;

			protected override string PageUrl
			{
				get { return "~/Parent.ascx"; }
			}

			public VisualApplet Open(string p_sMoniker, params object[] p_aArgs)
			{
				Result result = CallChildApplet(p_sMoniker, new EventDelegate(args => { Closed = args; return Result.Success; }), p_aArgs);
				Assert.True(result.IsSuccess, result.Message);
				// Open relies on the child being registered under AppletID plus this parent's
				// running open count.
				return Registry.Get(AppletID + ++m_Opened);
			}
		}

		[Fact]
		public void CallChildAppletRunsTheInitViewThatFitsAndHandsTheGridStateBackOnClose()
		{
			Parent parent = new Parent();
			AppletRegistry.Current.Add(parent);

			// The title follows the arguments: "Interim" gives the interim title, 2 gives the Tax
			// family title, and bare text gives plain Bill Type.
			Assert.Equal("Interim Bill Type", parent.Open("Welririx.Billing.TransactionLookupBillTypePopupApplet", "", "Interim").DefaultTitle);
			Assert.Equal("Bill Type in Tax Billing Family", parent.Open("Welririx.Billing.TransactionLookupBillTypePopupApplet", "", 2).DefaultTitle);
			VisualApplet child = parent.Open("Welririx.Billing.TransactionLookupBillTypePopupApplet", "WATER");
			Assert.Equal("Bill Type", child.DefaultTitle);
			// Opening queues a script carrying the child's Applet.aspx?id URL, which TakeScripts
			// returns.
			Assert.Contains("Applet.aspx?id=" + child.AppletID + "'", AppletRegistry.Current.TakeScripts());

			GridState state = new GridState("grdBillType", new[] { "BillType.BillType" });
			child.VContext.ControlValues["grdBillType"] = state;
			// Close queues a ChildClosed script for the parent instead of calling it directly, so
			// the test posts that command to the parent itself.
			child.RunCommand("Close");
			Assert.Contains("ChildClosed(" + child.AppletID + ")", AppletRegistry.Current.TakeScripts());
			parent.RunCommand("ChildClosed(" + child.AppletID + ")");

			// The grid state comes back as the only close argument, as the same instance, and the
			// child leaves the registry.
			Assert.Same(state, parent.Closed.Single());
			Assert.Null(AppletRegistry.Current.Get(child.AppletID));
		}
	}
}
