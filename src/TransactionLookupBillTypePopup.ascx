<%@ Control Language="C#" Inherits="Welririx.Billing.TransactionLookupBillTypePopup" %>
<wx:NavigationBar ID="navBillType" runat="server">
  <wx:Button ID="btnSearch" runat="server" Text="Search" Command="PerformSearch" />
  <wx:Button ID="btnClear" runat="server" Text="Clear" Command="ClearForm" />
</wx:NavigationBar>
<wx:SearchGridLayout ID="SearchGridLayout1" runat="server">
  <wx:EditBox ID="ebBillType" runat="server" Caption="Bill type contains" />
  <wx:EditBox ID="ebDescription" runat="server" Caption="Description contains" />
  <wx:CheckBox ID="ckEffectiveOnly" runat="server" Text="Effective only" />
  <wx:Label ID="lblFamily" runat="server" Text="Billing family" />
  <wx:DropDownBox ID="ddBillingFamily" runat="server">
    <wx:DropDownItem Value="0" Text="Default" />
    <wx:DropDownItem Value="1" Text="Local" />
    <wx:DropDownItem Value="2" Text="Tax" />
  </wx:DropDownBox>
</wx:SearchGridLayout>
<wx:SearchGridLayout ID="SearchGridLayout2" runat="server">
  <wx:Grid ID="grdBillType" runat="server">
    <wx:GridColumn ID="gridColumn1" runat="server" DataField="BillType.BillType" HeaderText="Bill type" />
    <wx:GridColumn runat="server" DataField="BillType.Description" HeaderText="Description" />
    <wx:GridColumn ID="gcEffectiveDate" runat="server" DataField="BillType.EffectiveDate" HeaderText="Effective" />
    <wx:GridColumn ID="gcExpireDate" runat="server" DataField="BillType.ExpireDate" HeaderText="Expires" />
    <wx:GridColumn ID="gcBillTypeFamily" runat="server" DataField="BillType.BillingFamily" HeaderText="Family" />
    <wx:GridColumn runat="server" DataField="BillType.BillTypeKey" Hidden="true" />
  </wx:Grid>
</wx:SearchGridLayout>
