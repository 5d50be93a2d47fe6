/*
 * Exercises the bill number, bill type and account number pickers in two ways. Over HTTP, each
 * picker is opened as a child of the transaction lookup page. In process, the bill type picker is
 * opened through PlatformTests.Parent with InitView arguments and a hand-built control tree. The
 * in-process path reads grid rows and control values directly from the applet's VContext instead
 * of parsing rendered HTML.
 */
using System.Collections;
using System.Linq;
using System.Web.UI;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Xunit;

namespace Welririx.Billing.Tests
{
	/// <summary>
	/// The bill number, bill type and account number pickers.
	/// </summary>
	[Collection("Site")]
	public class PickerTests
	{
		private readonly Site m_Site;

		public PickerTests(Site site)
		{
			m_Site = site;
		}

		/// <summary>
		/// The values are posted on the lookup together with the popup command, so whatever the
		/// lookup's box holds is handed to the picker it opens.
		/// </summary>
		private Browser OpenPicker(string command, params string[] values)
		{
			Browser lookup = new Browser(m_Site);
			lookup.Get("Applet.aspx?moniker=Welririx.Billing.TransactionLookupApplet");
			lookup.Post(command, values);
			return lookup.OpenChild();
		}

		[Fact]
		public void BillNumberPickerSearchesByNumberAndFillsItsBillTypeFromItsOwnPicker()
		{
			// The picker takes the lookup's bill number and has already searched with it on
			// opening, so only B-5003 is listed.
			Browser picker = OpenPicker("OnClickBillNumberPopup", "ebBillNumber", "B-5003");
			Assert.Equal(new[] { "B-5003" }, picker.Keys());
			picker.Post("PerformSearch", "ebBillNumber", "");
			Assert.Equal(new[] { "B-5001", "B-5002", "B-5003", "B-6001" }, picker.Keys());

			picker.Post("OnClickBillTypePopup");
			Browser billTypes = picker.OpenChild();
			// A nested picker: row 3 of the bill type grid, INTWATER, is written into the bill
			// number picker's box.
			billTypes.PickAndClose(picker, "SelectRow(grdBillType,3);Close");

			Assert.Equal("INTWATER", picker.Value("ebBillType"));
			// Searching again filters the bills by that type, which leaves B-5003.
			picker.Post("PerformSearch");
			Assert.Equal(new[] { "B-5003" }, picker.Keys());
			// Emptying the type and giving run R-301 lists B-5001 and B-6001.
			picker.Post("PerformSearch", "ebBillType", "", "ebBillRunNumber", "R-301");
			Assert.Equal(new[] { "B-5001", "B-6001" }, picker.Keys());
			Assert.Contains("Bill Number", picker.Text());
		}

		[Theory]
		[InlineData(new string[0], "WATER SEWER PROPTAX INTWATER SENIORTAX")]
		[InlineData(new[] { "ckEffectiveOnly", "on" }, "WATER PROPTAX INTWATER SENIORTAX")]
		[InlineData(new[] { "ebBillType", "tax" }, "PROPTAX SENIORTAX")]
		[InlineData(new[] { "ebDescription", "water" }, "WATER INTWATER")]
		public void BillTypePickerSearchesEffectiveOnlyAndContainingText(string[] values, string expected)
		{
			Browser picker = OpenPicker("OnClickBillTypePopup");

			picker.Post("PerformSearch", values);

			Assert.Equal(expected, string.Join(" ", picker.Keys()));
		}

		[Fact]
		public void AccountNumberPickerSearchesByNumber()
		{
			Browser picker = OpenPicker("OnClickAccountNumberPopup", "ebAccountNumber", "A-1002");
			Assert.Equal(new[] { "A-1002" }, picker.Keys());

			picker.Post("PerformSearch", "ebAccountNumber", "");

			Assert.Equal(new[] { "A-1001", "A-1002", "A-2001" }, picker.Keys());
		}

		/// <summary>
		/// The bill type picker opened through an InitView overload, its view built as its markup builds
		/// it, after its first load.
		/// </summary>
		private static TransactionLookupBillTypePopupApplet OpenBillTypePicker(params object[] args)
		{
			// Forces the test database to be set up before the picker's first load queries it.
			TestDatabase.Use();
			PlatformTests.Parent parent = new PlatformTests.Parent();
			AppletRegistry.Current.Add(parent);
			TransactionLookupBillTypePopupApplet picker = (TransactionLookupBillTypePopupApplet)parent.Open("Welririx.Billing.TransactionLookupBillTypePopupApplet", args);
			// The control IDs must be those the applet reads and writes. The family dropdown gets
			// items 0, 1 and 2 so that a given family can be selected.
			Control view = new Control();
			view.Controls.Add(new EditBox { ID = "ebBillType" });
			view.Controls.Add(new EditBox { ID = "ebDescription" });
			view.Controls.Add(new CheckBox { ID = "ckEffectiveOnly" });
			DropDownBox family = new DropDownBox { ID = "ddBillingFamily" };
			foreach (string value in new[] { "0", "1", "2" }) family.Items.Add(new DropDownItem { Value = value, Text = value });
			view.Controls.Add(family);
			Grid grid = new Grid { ID = "grdBillType" };
			grid.Controls.Add(new GridColumn { DataField = "BillType.BillType" });
			view.Controls.Add(grid);
			// The view must be attached before RunGet so the first load fills these controls.
			picker.AttachView(view);
			picker.RunGet();
			return picker;
		}

		private static string Rows(VisualApplet picker)
		{
			// Reads the grid state stored in VContext and joins each row's BillType.BillType cell
			// with spaces.
			return string.Join(" ", ((GridState)picker.VContext.ControlValues["grdBillType"]).Rows.Select(row => row.Cells["BillType.BillType"].Value));
		}

		[Theory]
		[InlineData(new object[] { "", true }, "WATER PROPTAX INTWATER SENIORTAX")]
		[InlineData(new object[] { "", "Interim" }, "INTWATER")]
		[InlineData(new object[] { "", 2 }, "PROPTAX SENIORTAX")]
		[InlineData(new object[] { "", 1, true }, "WATER INTWATER")]
		public void BillTypePickerHonoursTheEffectiveInterimAndFamilyOverloads(object[] args, string expected)
		{
			Assert.Equal(expected, Rows(OpenBillTypePicker(args)));
		}

		[Fact]
		public void BillTypePickerHonoursKeyListsAndDelinquencyExemption()
		{
			// A key list limits the rows; the list 2, 3, 6 yields only WATER.
			Assert.Equal("WATER", Rows(OpenBillTypePicker("", new ArrayList { 2, 3, 6 })));
			Assert.Equal("SENIORTAX", Rows(OpenBillTypePicker("", new ArrayList { 4 }, false, true, false, BillingFamily.Default)));
			Assert.Equal("WATER INTWATER", Rows(OpenBillTypePicker("", new ArrayList(), true, false, true, BillingFamily.Local)));
		}

		[Fact]
		public void BillTypePickerClearKeepsAGivenFamily()
		{
			// The text "TAX" lands in SearchEdit_ebBillType and family 2 is selected.
			TransactionLookupBillTypePopupApplet locked = OpenBillTypePicker("TAX", 2, false);
			Assert.Equal("TAX", locked.VContext.ControlValues["SearchEdit_ebBillType"]);
			// ClearForm empties the text but keeps the family that was passed in.
			locked.RunPostBack("ClearForm");
			Assert.Equal("2", locked.VContext.ControlValues["SearchCombo_ddBillingFamily"]);
			Assert.Equal("", locked.VContext.ControlValues["SearchEdit_ebBillType"]);

			TransactionLookupBillTypePopupApplet shown = OpenBillTypePicker("", 2);
			// Clear and search run in one postback. Family 2 survives the clear, so the search
			// returns PROPTAX and SENIORTAX.
			shown.RunPostBack("ClearForm;PerformSearch");
			Assert.Equal("2", shown.VContext.ControlValues["SearchCombo_ddBillingFamily"]);
			Assert.Equal("PROPTAX SENIORTAX", Rows(shown));

			TransactionLookupBillTypePopupApplet none = OpenBillTypePicker("");
			none.RunPostBack("ClearForm");
			// With no family given, the cleared value is the integer 0, not the string "0" seen
			// above.
			Assert.Equal(0, none.VContext.ControlValues["SearchCombo_ddBillingFamily"]);
		}
	}
}
