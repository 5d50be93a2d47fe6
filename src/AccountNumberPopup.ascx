<%@ Control Language="C#" Inherits="System.Web.UI.UserControl" %>
<wx:NavigationBar ID="navAccountNumber" runat="server">
  <wx:Button ID="btnSearch" runat="server" Text="Search" Command="PerformSearch" />
  <wx:Button ID="btnClear" runat="server" Text="Clear" Command="ClearForm" />
</wx:NavigationBar>
<wx:SearchGridLayout ID="SearchGridLayout1" runat="server">
  <wx:EditBox ID="ebAccountNumber" runat="server" Caption="Account #" />
</wx:SearchGridLayout>
<wx:SearchGridLayout ID="SearchGridLayout2" runat="server">
  <wx:Grid ID="grdAccountNumber" runat="server">
    <wx:GridColumn runat="server" DataField="Account.Number" HeaderText="Account #" />
    <wx:GridColumn runat="server" DataField="Account.Name" HeaderText="Name" />
    <wx:GridColumn runat="server" DataField="Account.ServiceAddress" HeaderText="Service address" />
    <wx:GridColumn runat="server" DataField="Account.AccountKey" Hidden="true" />
  </wx:Grid>
</wx:SearchGridLayout>
