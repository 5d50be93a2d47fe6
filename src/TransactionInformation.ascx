<%@ Control Language="C#" Inherits="Welririx.Billing.TransactionInformation" %>
<wx:GroupArea ID="gaMain" runat="server" />
