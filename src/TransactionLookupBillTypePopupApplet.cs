using System;

using System.Data;

using System.Data.SqlTypes;

using System.Collections;

using System.Web;

using System.Web.UI;



using Welririx.Core;

using Welririx.Core.Data;


using Welririx.UI;

using Welririx.UI.Web;

using Welririx.UI.Web.Controls;



 
namespace Welririx.Billing
{
	/// <summary>
	/// This class is a service visual applet.
	/// </summary>
	public class TransactionLookupBillTypePopupApplet : Welririx.Search.SearchApplet
	{

		#region Enumerations



		public struct ResultCodesApplet
		{
			//NULL Component
			public static long NULLComponent;
		}

		#endregion

		#region Constants
		private const string m_PAGE = "/TransactionLookupBillTypePopup.ascx";

		private const string m_sProductFamily = "Billing";
		#endregion

		#region State Constants
		private const string m_STATE_BillType = "BillType";
		private const string m_STATE_BilltypeEffectiveOnly = "BilltypeNullEffectiveDate";
		private const string m_STATE_ProductFamily = "ProductFamily";
		private const string m_SVBillTypeKeys = "BillTypeKeys";
		private const string m_STATE_BillRunType = "BillRunType";

		private const string m_SVEffective          = "Effective";
		private const string m_SVDelinquencyExempt  = "DelinquencyExempt";
		private const string m_SVInOrNotIn          = "InOrNotIn";
		private const string m_DisableBillingFamiliy = "Unhide";
		#endregion

		#region Page Settings

		protected override string PageUrl
		{
			get
			{
				return PagePath + m_PAGE;
			}
		}

		#endregion

		#region Constructor

		public TransactionLookupBillTypePopupApplet()
		{


		}

		#endregion

		/// <summary>
		/// Clears out the StateValues.
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			ClearStateValue(m_STATE_BillType);
			ClearStateValue(m_STATE_BilltypeEffectiveOnly);
			ClearStateValue(m_STATE_ProductFamily);
			ClearStateValue(m_SVBillTypeKeys);
			ClearStateValue(m_STATE_BillRunType);

			ClearStateValue(m_SVEffective);
			ClearStateValue(m_SVDelinquencyExempt);
			ClearStateValue(m_SVInOrNotIn);
			ClearStateValue(m_DisableBillingFamiliy);

			base.CleanUpStateSettings ();
		}

		#region Public Methods



		/// <summary>
		/// Initializes how this search will render the search panel.
		/// Three options will return both interim and regular bill type codes.
		/// </summary>
		/// <param name="p_sBillType">P_S bill type.</param>
		/// <returns></returns>
		public Result InitView(string p_sBillType)
		{
			// Without a bill type, none of the InitView overloads save any state, and the base
			// InitView is called with its second flag false.
			Result result = Result.Success;
			DefaultTitle = "Bill Type";
			if (p_sBillType != null)
			{
				SaveStateValue(m_STATE_BillType, p_sBillType);
				result += base.InitView(true, true, PageUrl);
			}
			else
			{
				result += base.InitView(true, false, PageUrl);
			}
			return result;
		}

		/// <summary>
		/// Initializes how this search will render the search panel.
		/// Returns just interim bill type codes.
		/// </summary>
		/// <param name="p_sBillType">P_S bill type.</param>
		/// <param name="p_sBillRunType">P_S bill run type.</param>
		/// <returns></returns>
		public Result InitView(string p_sBillType, string p_sBillRunType)
		{
			Result result = Result.Success;
			// The run type is saved only alongside a non-null bill type, and it only narrows the
			// results when it parses as Interim.
			DefaultTitle = "Interim Bill Type";
			if (p_sBillType != null)
			{
				SaveStateValue(m_STATE_BillType, p_sBillType);
				SaveStateValue(m_STATE_BillRunType, p_sBillRunType);
				result += base.InitView(true, true, PageUrl);
			}
			else
			{
				result += base.InitView(true, false, PageUrl);
			}
			return result;
		}

		/// <summary>
		/// Initializes how this search will render the search panel.
		/// Returns all bill type codes based on the Effective Only setting.
		/// </summary>
		/// <param name="p_sBillType">P_S bill type.</param>
		/// <param name="p_ShowOnlyEffective">if set to <c>true</c> [P_show only effective].</param>
		/// <returns></returns>
		public Result InitView(string p_sBillType, bool p_ShowOnlyEffective)
		{
			Result result = Result.Success;
			try
			{
				DefaultTitle = "Bill Type";
				if (p_sBillType != null)
				{
					// Any exception from saving state or from the base InitView is turned into
					// error 44109 here; the other overloads let exceptions propagate.
					SaveStateValue(m_STATE_BillType, Converter.CastToString(p_sBillType));
					SaveStateValue(m_STATE_BilltypeEffectiveOnly, p_ShowOnlyEffective);
					result += base.InitView(true, true,PageUrl);
				}
				else
				{
					result += base.InitView(true, false, PageUrl);
				}
			}
			catch (Exception e)
			{
				result = new Result(44109, ResultSeverity.Error, "Supplied paramter for Bill Type is not supported" + e.Message);
			}


			return result;
		}

		/// <summary>
		/// Initializes how this search will render the search panel.
		/// This returns bill types based on the Product Family and Effective Only Settings sent over.
		/// </summary>
		/// <param name="p_sBillType">P_S bill type.</param>
		/// <param name="p_iBillingFamily">P_i billing family.</param>
		/// <returns></returns>
		public Result InitView(string p_sBillType, int p_iBillingFamily)
		{
			Result result = Result.Success;
			// NullDefault.IntDefault stands for no family, so it takes the unfiltered path with
			// the plain title.
			if (p_sBillType != null && p_iBillingFamily != NullDefault.IntDefault)
			{
				SaveStateValue(m_STATE_BillType, p_sBillType);
				SaveStateValue(m_STATE_ProductFamily, p_iBillingFamily);

				// Enum.GetName returns null for an int with no BillingFamily member, and the title
				// then reads "Bill Type in  Billing Family".
				string sBillingFamily = System.Enum.GetName(typeof (BillingFamily), p_iBillingFamily);
				DefaultTitle = "Bill Type in " + sBillingFamily + " Billing Family";
				result += base.InitView(true, true, PageUrl);
			}
			else
			{
				DefaultTitle = "Bill Type";
				result += base.InitView(true, false, PageUrl);
			}


			return result;
		}

		/// <summary>
		/// Initializes how this search will render the search panel.
		/// This returns bill types based on the Product Family and Effective Only Settings sent over.
		/// This will disable the Billing Family so that it cannot be changed.
		/// </summary>
		/// <param name="p_sBillType">P_S bill type.</param>
		/// <param name="p_iBillingFamily">P_i billing family.</param>
		public Result InitView(string p_sBillType, int p_iBillingFamily, bool p_ShowOnlyEffective)
		{
			Result result = Result.Success;
			if (p_sBillType != null && p_iBillingFamily != NullDefault.IntDefault)
			{
				string sBillingFamily = System.Enum.GetName(typeof(BillingFamily), p_iBillingFamily); ;
				SaveStateValue(m_STATE_BillType, p_sBillType);
				SaveStateValue(m_STATE_ProductFamily, p_iBillingFamily);
				SaveStateValue(m_STATE_BilltypeEffectiveOnly, p_ShowOnlyEffective);
				SaveStateValue(m_DisableBillingFamiliy, "Hide");
				DefaultTitle = "Bill Type in " + sBillingFamily + " Billing Family";
				result += base.InitView(true, true, PageUrl);
			}
			else
			{
				DefaultTitle = "Bill Type";
				result += base.InitView(true, false, PageUrl);
			}

			return result;
		}

		/// <summary>
		/// Initializes the view with the specified p_s bill type.
		/// </summary>
		/// <param name="p_sBillType">Type of the P_s bill.</param>
		/// <param name="p_alBillTypeKeys">The P_AL bill type keys.</param>
		/// <returns></returns>
		public Result InitView(string p_sBillType, ArrayList p_alBillTypeKeys)
		{
			Result result = Result.Success;
			// Defaults: include only the listed keys, only types that are not delinquency exempt,
			// effective only, and BillingFamily value 0.
			result += InitView(p_sBillType, p_alBillTypeKeys, true, false,true,BillingFamily.Default);
			return result;
		}

		/// <summary>
		/// Initializes this VisualApplet to display specified data 
		/// </summary>
		/// <param name="p_sBillType">Type of bill</param>
		/// <param name="p_alBillTypeKeys">List of BILLTYPEKEYs</param>
		/// <param name="p_bInOrNotIn">Whether to select records within specified BILLTYPEKEYs(true) or not within specified BILLTYPEKEYs(false)</param>
		public Result InitView(string p_sBillType, ArrayList p_alBillTypeKeys, bool p_bInOrNotIn, bool p_bDelinquencyExempt, bool p_bEffective, BillingFamily p_eBillingFamily)
		{
			Result result = Result.Success;
			DefaultTitle = "Bill Type";
			// A null key list skips all state saving, bill type included, so a caller wanting no
			// key filter should pass an empty list.
			if (p_sBillType != null && p_alBillTypeKeys != null)
			{
				SaveStateValue(m_STATE_BillType, p_sBillType);
				SaveStateValue(m_SVBillTypeKeys, p_alBillTypeKeys);
				SaveStateValue(m_STATE_BilltypeEffectiveOnly, p_bEffective);
				SaveStateValue(m_SVDelinquencyExempt, p_bDelinquencyExempt);
				SaveStateValue(m_SVInOrNotIn, p_bInOrNotIn);
				// Family 0, the value passed by the two-argument overload, matches neither Local
				// nor Tax in LoadGridData, so it adds no row filter.
				SaveStateValue(m_STATE_ProductFamily, (int)p_eBillingFamily);
				result += base.InitView(true, true, PageUrl);
			}
			else
			{
				result += base.InitView(true, false, PageUrl);
			}

			return result;
		}




		#endregion

		#region Overrides

		/// <summary>
		/// Initializes the initial load.
		/// </summary>
		/// <returns></returns>
		protected override Result InitialLoad()
		{
			Result result = Result.Success;
			// The effective-only flag is written to the checkbox only when the caller saved one;
			// otherwise the page default stays.
			CheckBox cboxEffectiveOnly = (CheckBox)FindControl("SearchCheck_ckEffectiveOnly");
			Object OEffective = GetStateValue(m_STATE_BilltypeEffectiveOnly);
			if (OEffective != null && cboxEffectiveOnly != null)
			{
				bool bEffectiveOnly = (bool) OEffective;
				if (bEffectiveOnly)
				{
					cboxEffectiveOnly.Checked = true;
				}
				else
				{
					cboxEffectiveOnly.Checked = false;
				}
			}

			Object OBillType = GetStateValue(m_STATE_BillType);
			if (OBillType != null)
			{
				string sBillType = Converter.CastToString(OBillType);
				EditBox eboxBillType = (EditBox) FindControl("SearchEdit_ebBillType");
				if (eboxBillType != null)
				{
					eboxBillType.Text = sBillType;
				}
			}

			Object OProductFamily = GetStateValue(m_STATE_ProductFamily);
			if (OProductFamily != null)
			{
				int iProductFamily = Converter.CastToInt(OProductFamily);
				DropDownBox eddlBillingFamily = (DropDownBox)FindControl("SearchCombo_ddBillingFamily");
				if (eddlBillingFamily != null)
				{
					eddlBillingFamily.SelectedValue = Converter.CastToString(iProductFamily);

					// Only the family overload with the effective flag saves "Hide", and it
					// disables the drop-down rather than hiding it, so the caller's family cannot
					// be changed.
					Object ODeactivateBillingFamily = GetStateValue(m_DisableBillingFamiliy);
					if (ODeactivateBillingFamily != null)
					{
						string sDisableBillingFamily = Converter.CastToString(ODeactivateBillingFamily);
						if (sDisableBillingFamily == "Hide")
						{
							eddlBillingFamily.Enabled = false;
						}
					}
				}
			}

			result += base.InitialLoad();
			return result;
		}

		/// <summary>
		/// Iniates a search based on the supplied criteria
		/// </summary>
		/// <param name="wheres">Collection of IDOperatives</param>
		/// <param name="substitute">Enumeration value specifying whether to use substitution</param>
		protected override Result PerformSearch(DBOperativeCollection wheres, bool substitute)
		{
			Result result = Result.Success;


			DBOperativeCollection o_finalDBOperatives = new DBOperativeCollection();
			DBOperativeCollection o_ExpireDBOperatives = new DBOperativeCollection();
			// Expired bill types are dropped only when the box is checked: ExpireDate must be
			// after today or null. The two expiry tests are nested as an OR group joined to the
			// rest with AND, so a missing expiry date still counts as effective.
			bool bEffectiveOnly = (bool)GetControlValueContaining("SearchCheck_ckEffectiveOnly");
			if (bEffectiveOnly == true)
			{
				o_ExpireDBOperatives.Add(new IDOperativeByCommonID(m_sProductFamily, "BillType.ExpireDate", ComparisonOperator.GreaterThan, DateTime.Today));
				o_ExpireDBOperatives.Add(new IDOperativeByCommonID(m_sProductFamily, "BillType.ExpireDate", ComparisonOperator.IsNull, "null"));
				o_finalDBOperatives.Add(new IDOpNestCollection(o_ExpireDBOperatives, Concatinator.Or, Concatinator.And));
				o_finalDBOperatives.Add(new IDOperativeByCommonID(m_sProductFamily, "BillType.EffectiveDate", ComparisonOperator.IsNotNull, "null"));
			}
			else
			{
				// With the box unchecked only the EffectiveDate test applies, so types that have
				// expired are still returned; both branches require an EffectiveDate.
				o_finalDBOperatives.Add(new IDOperativeByCommonID(m_sProductFamily, "BillType.EffectiveDate", ComparisonOperator.IsNotNull, "null"));
			}

			string sBillType = Converter.CastToString(GetControlValueContaining("SearchEdit_ebBillType"));
			if (sBillType.Length > 0)
			{
				o_finalDBOperatives.Add(new IDOperativeByCommonID(m_sProductFamily, "BillType.BillType", ComparisonOperator.Contains, sBillType));
			}

			string Sdesc = Converter.CastToString(GetControlValueContaining("SearchEdit_ebDescription"));
			if (Sdesc.Length > 0)
			{
				o_finalDBOperatives.Add(new IDOperativeByCommonID(m_sProductFamily, "BillType.Description", ComparisonOperator.Contains, Sdesc));
			}

			// Check for billTypeKeys
			// Determined search the For and Not In from the parent bill type popup MUST tell it whether to search For or Not in those keys billtypekeys
			//SMS 63076
			ArrayList aBillTypeKey = GetStateValue(m_SVBillTypeKeys) as ArrayList;
			// The key list, delinquency-exempt and in-or-not-in values are only saved together by
			// the six-argument InitView, so the delinquency filter below also depends on a key
			// list having been supplied.
			if (aBillTypeKey != null)
			{
				// Make sure there is some value in the arraylist else you may have a bad search if no values in the list,
				if (aBillTypeKey.Count > 0)
				{
					object oBillTypeKeyInOrNotIn = GetStateValue(m_SVInOrNotIn);
					if (oBillTypeKeyInOrNotIn != null)
					{
						// Determine Where or Not Where based on the passed values from the parent bill popup
						bool bInOrNotIn = Converter.StringToBoolean(Converter.CastToString(oBillTypeKeyInOrNotIn));
						if (bInOrNotIn == true)
						{
							o_finalDBOperatives.Add(new IDOperativeByCommonID(m_sProductFamily, "BillType.BillTypeKey", ComparisonOperator.OneOf, aBillTypeKey));
						}
						else
						{
							o_finalDBOperatives.Add(new IDOperativeByCommonID(m_sProductFamily, "BillType.BillTypeKey", ComparisonOperator.NotOneOf, aBillTypeKey));
						}
					}
				}

				object oDelinquencyExempt = GetStateValue(m_SVDelinquencyExempt);
				if (oDelinquencyExempt != null)
				{
					// Determine Where or Not Where based on the passed values from the parent bill popup
					bool bdelinquencyExempt = Converter.StringToBoolean(Converter.CastToString(oDelinquencyExempt));
					if (bdelinquencyExempt == true)
					{
						o_finalDBOperatives.Add(new IDOperativeByCommonID(m_sProductFamily, "BillType.IsDelinquencyExempt", ComparisonOperator.Equal, 'Y'));
					}
					else
					{
						o_finalDBOperatives.Add(new IDOperativeByCommonID(m_sProductFamily, "BillType.IsDelinquencyExempt", ComparisonOperator.Equal, 'N'));
					}
				}
			}
			// Added For Bug : 112252,112254
			object oInterimBilltype = GetStateValue(m_STATE_BillRunType);
			if (oInterimBilltype != null)
			{
				string sBillRunType = Converter.CastToString(oInterimBilltype);
				// Enum.Parse throws on a name that is not in BillRunType. Only Interim adds a
				// filter; any other run type leaves interim and regular types mixed.
				BillRunType eInterimBilltype = (BillRunType)Enum.Parse(typeof(BillRunType), sBillRunType);
				if (eInterimBilltype == BillRunType.Interim)
				{
					o_finalDBOperatives.Add(new IDOperativeByCommonID(m_sProductFamily, "BillType.IsInterimType", ComparisonOperator.Equal, 'Y'));
				}
			}
		  



			// The incoming wheres are not passed on; the search runs only on the criteria built
			// above, with substitution off.
			result += base.PerformSearch(o_finalDBOperatives, false);
			
			return result;
		}

		/// <summary>
		/// Clears the form.
		/// </summary>
		/// <returns></returns>
		public override Result ClearForm()
		{
			Result result = Result.Success;
			result += base.ClearForm();
			if (result.IsSuccess)
			{
				//SAP 40181666 - We shouldn't clear bill family
				Object OprodFamily = GetStateValue(m_STATE_ProductFamily);
				if (OprodFamily == null)
				{
					result += SetControlValueContaining("SearchCombo_ddBillingFamily", Converter.CastToInt(BillingFamily.Default));
				}
				
			}
			return result;
		}

		/// <summary>
		/// Loads the grid data.
		/// </summary>
		/// <param name="table">The table.</param>
		/// <param name="gridState">State of the grid.</param>
		/// <returns></returns>
		protected override Result LoadGridData(Core.Data.Paging.DataTablePager table, GridState gridState)
		{
			Result result = Result.Success;

			// The billing family is applied to rows already fetched, not to the SQL. Only Local
			// and Tax set a row filter, so any other family shows every row.
			Object OProduct = GetStateValue(m_STATE_ProductFamily);
			if (OProduct != null)
			{
				int iProduct = Converter.CastToInt(OProduct);
				if (iProduct == (int)BillingFamily.Local)
				{
					table.DataTable.DefaultView.RowFilter = "BILLINGFAMILY = " + (int) BillingFamily.Local;
				}

				if (iProduct == (int)BillingFamily.Tax)
				{
					table.DataTable.DefaultView.RowFilter = "BILLINGFAMILY = " + (int) BillingFamily.Tax;
				}

			}


			result += base.LoadGridData(table, gridState);

			return result;
		}

		#endregion
	}
}
