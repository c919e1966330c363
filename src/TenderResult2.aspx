<%@ Page language="c#" AutoEventWireup="false" Inherits="EGovDP1.TenderResult2" %>
<HTML>
<HEAD><title>Tender Results</title></HEAD>
<body>
<form id="Form1" method="post" runat="server">
<h2>Tender Results</h2>
<asp:Label id="Label1" runat="server">Tender</asp:Label>
<asp:TextBox id="txtTenderID" runat="server" ReadOnly="True"></asp:TextBox><br>
<asp:Label id="Label2" runat="server">Overall at least</asp:Label>
<asp:TextBox id="txtPercent" runat="server"></asp:TextBox>
<asp:Button id="Button2" runat="server" Text="Filter"></asp:Button><br>
<asp:Label id="Label3" runat="server">Bids</asp:Label><br>
<asp:ListBox id="lbBids" runat="server" Rows="8"></asp:ListBox><br>
<asp:Label id="Label4" runat="server">Bid</asp:Label>
<asp:TextBox id="txtBidID" runat="server" ReadOnly="True"></asp:TextBox><br>
<asp:Button id="Button1" runat="server" Text="Show"></asp:Button>
<asp:Button id="Button3" runat="server" Text="Cancel"></asp:Button>
</form>
</body>
</HTML>
