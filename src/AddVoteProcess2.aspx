<%@ Page language="c#" AutoEventWireup="false" Inherits="EGovDP1.AddVoteProcess21" %>
<HTML>
<HEAD><title>Vote Process</title></HEAD>
<body>
<form id="Form1" method="post" runat="server">
<h2>Parties of the Vote Process</h2>
Process <asp:TextBox id="txtProcessID" runat="server" ReadOnly="True"></asp:TextBox><br>
<asp:Label id="Label1" runat="server">Party name</asp:Label>
<asp:TextBox id="txtpartyname" runat="server"></asp:TextBox><br>
<asp:Label id="Label2" runat="server">Description</asp:Label>
<asp:TextBox id="txtpartydesc" runat="server"></asp:TextBox><br>
<asp:Button id="Button1" runat="server" Text="Add Party"></asp:Button>
<asp:Button id="Button2" runat="server" Text="Finish"></asp:Button>
</form>
</body>
</HTML>
