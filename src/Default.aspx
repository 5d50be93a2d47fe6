<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><title>Billing transactions</title><link rel="stylesheet" href="billing.css" /></head>
<body>
  <h1>Billing transactions</h1>
  <ul>
    <li><a href="Applet.aspx?moniker=Welririx.Billing.TransactionLookupApplet">Transaction Lookup</a></li>
    <li><a href="Applet.aspx?moniker=Welririx.Billing.TransactionDepositLookupApplet">Deposit Transaction Lookup</a></li>
  </ul>
</body>
</html>
