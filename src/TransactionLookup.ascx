<%@ Control Language="C#" Inherits="Welririx.Billing.TransactionLookup" %>
<wx:NavigationBar ID="navTransactionLookup" runat="server">
  <wx:Button ID="btnSearch" runat="server" Text="Search" Command="PerformSearch" />
  <wx:Button ID="btnClear" runat="server" Text="Clear" Command="OnClickClear" />
</wx:NavigationBar>
<wx:GroupArea ID="gaTransactionInformation" runat="server" Title="Transaction Information" Icon="Billing\Transaction InfoViewer\32x32_Transactions.gif">
  <table class="wx-fields">
    <tr>
      <td><wx:Label ID="lbTransactionType" runat="server" Text="Transaction Type" /></td>
      <td>
        <wx:DropDownBox ID="ddbTransactionType" runat="server">
          <wx:DropDownItem Value="0" Text="All" />
          <wx:DropDownItem Value="1" Text="Processed" />
          <wx:DropDownItem Value="2" Text="Voided" />
          <wx:DropDownItem Value="3" Text="Reversed" />
          <wx:DropDownItem Value="4" Text="Payment" />
          <wx:DropDownItem Value="5" Text="Corrected" />
          <wx:DropDownItem Value="6" Text="Transferred" />
          <wx:DropDownItem Value="7" Text="Transfer" />
        </wx:DropDownBox>
      </td>
      <td><wx:Label ID="lbTransactionDesignation" runat="server" Text="Designation" /></td>
      <td>
        <wx:DropDownBox ID="ddbTransactionDesignation" runat="server">
          <wx:DropDownItem Value="0" Text="All" />
          <wx:DropDownItem Value="1" Text="Adjustment" />
          <wx:DropDownItem Value="2" Text="Payment" />
          <wx:DropDownItem Value="3" Text="Deposit" />
          <wx:DropDownItem Value="4" Text="Overpayment" />
          <wx:DropDownItem Value="5" Text="Deposit Refund" />
          <wx:DropDownItem Value="6" Text="Adjustment Write" />
          <wx:DropDownItem Value="7" Text="Refund Write" />
          <wx:DropDownItem Value="8" Text="Transfer" />
        </wx:DropDownBox>
      </td>
    </tr>
    <tr>
      <td colspan="4"><wx:CheckBox ID="chkIncludeSystemTransactions" runat="server" Text="Include system transactions" /></td>
    </tr>
    <tr>
      <td colspan="2"><wx:EditBox ID="ebTransactionFrom" runat="server" Caption="Transaction # from" Type="Number" /></td>
      <td colspan="2"><wx:EditBox ID="ebTransactionTo" runat="server" Caption="to" Type="Number" /></td>
    </tr>
    <tr>
      <td colspan="2"><wx:EditBox ID="ebTransactionDateFrom" runat="server" Caption="Date from" Type="Date" /></td>
      <td colspan="2"><wx:EditBox ID="ebTransactionDateTo" runat="server" Caption="to" Type="Date" /></td>
    </tr>
    <tr>
      <td colspan="2"><wx:EditBox ID="ebBillNumber" runat="server" Caption="Bill #" Command="OnClickBillNumberPopup" /></td>
      <td colspan="2"><wx:EditBox ID="ebBillType" runat="server" Caption="Bill type" Command="OnClickBillTypePopup" /></td>
    </tr>
    <tr>
      <td colspan="4"><wx:EditBox ID="ebAccountNumber" runat="server" Caption="Account #" Command="OnClickAccountNumberPopup" /></td>
    </tr>
  </table>
</wx:GroupArea>
<wx:GroupArea ID="gaTransactionLookupResults" runat="server" Title="Transactions">
  <wx:Grid ID="grdTransactions" runat="server">
    <wx:GridColumn runat="server" DataField="AccountTransaction.TransactionNumber" HeaderText="Transaction #" Command="OnClickTransactionNumber" />
    <wx:GridColumn runat="server" DataField="AccountTransaction.TransactionDateTime" HeaderText="Date" />
    <wx:GridColumn runat="server" DataField="AccountTransaction.TransactionTypeName" HeaderText="Type" />
    <wx:GridColumn runat="server" DataField="AccountTransaction.TransactionDesignatorName" HeaderText="Designation" />
    <wx:GridColumn runat="server" DataField="AccountTransaction.Amount" HeaderText="Amount" />
    <wx:GridColumn runat="server" DataField="AccountTransaction.Account.Number" HeaderText="Account #" Command="OnClickAccountNumber" />
    <wx:GridColumn runat="server" DataField="AccountTransaction.LineItem.Bill.BillNumber" HeaderText="Bill #" Command="OnClickBillNumber" />
    <wx:GridColumn runat="server" DataField="AccountTransaction.LineItem.Bill.BillType.BillType" HeaderText="Bill type" />
    <wx:GridColumn runat="server" DataField="AccountTransaction.Account.AccountKey" Hidden="true" />
    <wx:GridColumn runat="server" DataField="AccountTransaction.LineItem.Bill.BillKey" Hidden="true" />
  </wx:Grid>
</wx:GroupArea>
