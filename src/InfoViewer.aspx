<%@ Page Language="C#" Inherits="Welririx.UI.Web.Controls.InfoViewerPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title><link rel="stylesheet" href="billing.css" /></head>
<body>
  <form id="frmInfoViewer" runat="server">
    <wx:NavigationBar ID="nbInfoViewer" runat="server">
      <wx:Button ID="btnPrint" runat="server" Text="Print" ClientScript="window.print()" />
      <wx:Button ID="btnClose" runat="server" Text="Close" Command="Close" />
    </wx:NavigationBar>
    <wx:UserControlContainer ID="uccInfoViewer" runat="server" />
  </form>
</body>
</html>
