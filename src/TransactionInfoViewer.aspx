<%@ Page Language="C#" Inherits="Welririx.Billing.TransactionInfoViewer" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title><link rel="stylesheet" href="billing.css" /></head>
<body>
  <form id="frmTransactionInfoViewer" runat="server">
    <h2><%= HeaderTitle %></h2>
    <wx:NavigationBar ID="nbTransactionInfoViewer" runat="server">
      <wx:Button ID="btnPrevious" runat="server" Text="Previous" Command="InfoPrevious" />
      <wx:Button ID="btnNext" runat="server" Text="Next" Command="InfoNext" />
      <wx:Button ID="btnSpacer" runat="server" />
      <wx:Button ID="btnPrint" runat="server" Text="Print" ClientScript="window.print()" />
      <wx:Button ID="btnClose" runat="server" Text="Close" Command="Close" />
    </wx:NavigationBar>
    <wx:UserControlContainer ID="uccTransactionInfoViewer" runat="server" />
  </form>
</body>
</html>
