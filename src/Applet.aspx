<%@ Page Language="C#" Inherits="Welririx.UI.Web.AppletPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title><link rel="stylesheet" href="billing.css" /></head>
<body>
  <form id="frmApplet" runat="server">
    <h2><%= Title %></h2>
    <asp:PlaceHolder ID="phApplet" runat="server" />
  </form>
</body>
</html>
