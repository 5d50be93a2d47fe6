<%@ Control Language="C#" Inherits="Welririx.Billing.TransactionLookupBillNumberPopup" %>
<wx:NavigationBar ID="navBillNumber" runat="server">
  <wx:Button ID="btnSearch" runat="server" Text="Search" Command="PerformSearch" />
  <wx:Button ID="btnClear" runat="server" Text="Clear" Command="ClearForm" />
</wx:NavigationBar>
<wx:SearchGridLayout ID="SearchGridLayout1" runat="server">
  <wx:EditBox ID="ebBillNumber" runat="server" Caption="Bill #" />
  <wx:EditBox ID="ebBillType" runat="server" Caption="Bill type" Command="OnClickBillTypePopup" />
  <wx:EditBox ID="ebBillRunNumber" runat="server" Caption="Bill run #" />
</wx:SearchGridLayout>
<wx:SearchGridLayout ID="SearchGridLayout2" runat="server">
  <wx:Grid ID="grdBillNumber" runat="server">
    <wx:GridColumn runat="server" DataField="Bill.BillNumber" HeaderText="Bill #" />
    <wx:GridColumn ID="gridColumn3" runat="server" DataField="Bill.BillType.BillType" HeaderText="Bill type" />
    <wx:GridColumn ID="gcBillRunNumber" runat="server" DataField="Bill.BillRunNumber" HeaderText="Bill run #" />
    <wx:GridColumn runat="server" DataField="Bill.Account.Number" HeaderText="Account #" />
    <wx:GridColumn runat="server" DataField="Bill.BillDate" HeaderText="Bill date" />
    <wx:GridColumn runat="server" DataField="Bill.BillKey" Hidden="true" />
  </wx:Grid>
</wx:SearchGridLayout>
