<%@ Page language="c#" AutoEventWireup="false" Inherits="EGovDP1.TenderResult3" %>
<HTML>
<HEAD><title>Tender Results</title></HEAD>
<body>
<form id="Form1" method="post" runat="server">
<h2>Results of the Bid</h2>
Bid <asp:TextBox id="txtBidID" runat="server" ReadOnly="True"></asp:TextBox>
<asp:TextBox id="txtPercent" runat="server" Visible="False"></asp:TextBox><br>
<asp:DataGrid id="dgBidDetails" runat="server"></asp:DataGrid><br>
<asp:Button id="Button1" runat="server" Text="Back"></asp:Button>
</form>
</body>
</HTML>
