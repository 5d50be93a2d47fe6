using System;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Search;
using Welririx.UI.Web.Controls;

namespace Welririx.Billing
{
	/// <summary>
	/// The account number picker: searches the accounts by number and hands the row picked (its
	/// grid has "Account.Number") to the screen that opened it.
	/// </summary>
	public class AccountNumberPopupApplet : SearchApplet
	{
		#region Constants

		private const string m_PAGE = "/AccountNumberPopup.ascx";
		private const string m_STATE_AccountNumber = "AccountNumber";

		#endregion

		protected override string PageUrl
		{
			get { return base.PagePath + m_PAGE; }
		}

		protected override void CleanUpStateSettings()
		{
			ClearStateValue(m_STATE_AccountNumber);
			base.CleanUpStateSettings();
		}

		#region InitView

		/// <summary>
		/// Opens the picker, searching with the account number the caller holds.
		/// </summary>
		public Result InitView(string p_sAccountNumber)
		{
			Result l_oRet = Result.Success;
			DefaultTitle = "Account Number";
			SaveStateValue(m_STATE_AccountNumber, p_sAccountNumber);
			l_oRet += base.InitView(true, true, this.PageUrl);
			return l_oRet;
		}

		public override Result InitView()
		{
			return InitView(NullDefault.StringDefault);
		}

		#endregion

		/// <summary>
		/// Puts the account number passed in into the search box.
		/// </summary>
		protected override Result InitialLoad()
		{
			Result l_oRet = Result.Success;
			EditBox l_oAccountNumber = FindControl<EditBox>("SearchEdit_ebAccountNumber");
			if (l_oAccountNumber != null)
			{
				l_oAccountNumber.Text = Converter.CastToString(GetStateValue(m_STATE_AccountNumber));
			}
			l_oRet += base.InitialLoad();
			return l_oRet;
		}

		/// <summary>
		/// Searches by account number; an empty box lists every account.
		/// </summary>
		public override Result PerformSearch()
		{
			Result l_oRet = Result.Success;
			DBOperativeCollection l_oWhere = new DBOperativeCollection();
			String l_sAccountNumber = Converter.CastToString(GetControlValueContaining("SearchEdit_ebAccountNumber"));
			if (l_sAccountNumber != NullDefault.StringDefault)
			{
				l_oWhere.Add(new IDOperativeByCommonID("Billing", "Account.Number", ComparisonOperator.Equal, l_sAccountNumber));
			}
			l_oRet += base.PerformSearch(l_oWhere, false);
			return l_oRet;
		}
	}
}
