<%@ Control Language="C#" Inherits="Welririx.Billing.TransactionDepositLookup" %>
<wx:NavigationBar ID="navDepositTransactionLookuop" runat="server">
  <wx:Button ID="btnSearch" runat="server" Text="Search" Command="PerformSearch" />
  <wx:Button ID="btnClear" runat="server" Text="Clear" Command="OnClickClear" />
</wx:NavigationBar>
<wx:GroupArea ID="gaDepositTransactionInformation" runat="server" Title="Deposit Transaction Information" Icon="Billing\Transaction InfoViewer\32x32_Transactions.gif">
  <table class="wx-fields">
    <tr>
      <td><wx:Label ID="lbTransactionType" runat="server" Text="Transaction Type" /></td>
      <td>
        <wx:DropDownBox ID="ddbDepositTransactionType" runat="server">
          <wx:DropDownItem Value="0" Text="All" />
          <wx:DropDownItem Value="1" Text="Processed" />
          <wx:DropDownItem Value="2" Text="Voided" />
          <wx:DropDownItem Value="3" Text="Reversed" />
          <wx:DropDownItem Value="4" Text="Payment" />
          <wx:DropDownItem Value="5" Text="Corrected" />
          <wx:DropDownItem Value="6" Text="Transferred" />
        </wx:DropDownBox>
      </td>
      <td colspan="2"><wx:CheckBox ID="chkDepositIncludeSystemTransactions" runat="server" Text="Include system transactions" /></td>
    </tr>
    <tr>
      <td colspan="2"><wx:EditBox ID="ebDepositTransactionFrom" runat="server" Caption="Transaction # from" Type="Number" /></td>
      <td colspan="2"><wx:EditBox ID="ebDepositTransactionTo" runat="server" Caption="to" Type="Number" /></td>
    </tr>
    <tr>
      <td colspan="2"><wx:EditBox ID="ebDepositTransactionDateFrom" runat="server" Caption="Date from" Type="Date" /></td>
      <td colspan="2"><wx:EditBox ID="ebDepositTransactionDateTo" runat="server" Caption="to" Type="Date" /></td>
    </tr>
    <tr>
      <td colspan="2"><wx:EditBox ID="ebBillNumber" runat="server" Caption="Bill # begins with" Command="OnClickBillNumberPopup" /></td>
      <td colspan="2"><wx:EditBox ID="ebBillType" runat="server" Caption="Bill type begins with" Command="OnClickBillTypePopup" /></td>
    </tr>
    <tr>
      <td colspan="4"><wx:EditBox ID="ebAccountNumber" runat="server" Caption="Account # begins with" Command="OnClickAccountNumberPopup" /></td>
    </tr>
  </table>
</wx:GroupArea>
<wx:GroupArea ID="gaDepositTransactionLookupResults" runat="server" Title="Deposit Transactions">
  <wx:Grid ID="grdDepositTransactions" runat="server">
    <wx:GridColumn runat="server" DataField="DepositTransaction.DepositTransactionNumber" HeaderText="Transaction #" Command="OnClickTransactionNumber" />
    <wx:GridColumn runat="server" DataField="DepositTransaction.TransactionDateTime" HeaderText="Date" />
    <wx:GridColumn runat="server" DataField="DepositTransaction.TransactionTypeName" HeaderText="Type" />
    <wx:GridColumn runat="server" DataField="DepositTransaction.TransactionDesignatorName" HeaderText="Designation" />
    <wx:GridColumn runat="server" DataField="DepositTransaction.TransactionAmount" HeaderText="Amount" />
    <wx:GridColumn runat="server" DataField="DepositTransaction.Account.Number" HeaderText="Account #" Command="OnClickAccountNumber" />
    <wx:GridColumn runat="server" DataField="DepositTransaction.LineItem.Bill.BillNumber" HeaderText="Bill #" Command="OnClickBillNumber" />
    <wx:GridColumn runat="server" DataField="DepositTransaction.LineItem.Bill.BillType.BillType" HeaderText="Bill type" />
    <wx:GridColumn ID="gcDepositAccountKey" runat="server" DataField="DepositTransaction.Account.AccountKey" Hidden="true" />
    <wx:GridColumn ID="gcDepositBillKey" runat="server" DataField="DepositTransaction.LineItem.Bill.BillKey" Hidden="true" />
  </wx:Grid>
</wx:GroupArea>
