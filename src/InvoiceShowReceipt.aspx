<%@ Page Language="C#" AutoEventWireup="true" CodeFile="InvoiceShowReceipt.aspx.cs" Inherits="InvoiceShowReceipt" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>E-Journal</title>
</head>
<body>
    <pre><%= Lines %></pre>
</body>
</html>
