<%@ Page Language="C#" AutoEventWireup="true" CodeFile="InvoiceShowReceiptAll.aspx.cs" Inherits="InvoiceShowReceiptAll" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>E-Journal</title>
    <script type="text/javascript">
        function show(tranID, comID, printType, printNo) {
            window.open("InvoiceShowReceipt.aspx?tranID=" + tranID + "&comid=" + comID + "&PrintType=" + printType + "&PrintNo=" + printNo);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h3><asp:Label ID="lbQuestionHeader" runat="server" /></h3>
        <p><asp:Label ID="lbBranch" runat="server" /> <asp:DropDownList ID="ddlShop" runat="server" /></p>
        <p><asp:Label ID="lbInvoiceno" runat="server" /> <%= Receiptid %></p>
        <p><asp:Label ID="Label1" runat="server" /> <%= TypeReceipt %></p>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:BoundField DataField="ReceiptNumber" />
                <asp:BoundField DataField="DateConv" />
                <asp:BoundField DataField="PrintNo" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
