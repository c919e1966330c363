<%@ Page language="c#" AutoEventWireup="false" Inherits="EGovDP1.AddVoteProcess1" %>
<HTML>
<HEAD><title>Vote Process</title></HEAD>
<body>
<form id="Form1" method="post" runat="server">
<h2>Open a Vote Process</h2>
Group <asp:TextBox id="txtGroupID" runat="server" ReadOnly="True"></asp:TextBox>
Process <asp:TextBox id="txtVoteProcessID" runat="server" ReadOnly="True"></asp:TextBox><br>
<asp:Label id="Label1" runat="server">Name</asp:Label>
<asp:TextBox id="txtVoteProcessName" runat="server"></asp:TextBox><br>
<asp:Label id="Label2" runat="server">Description</asp:Label>
<asp:TextBox id="txtVoteProcessDesc" runat="server"></asp:TextBox><br>
<asp:Label id="Label4" runat="server">Start date</asp:Label>
<asp:TextBox id="txtStartDate" runat="server"></asp:TextBox><br>
<asp:Label id="Label5" runat="server">End date</asp:Label>
<asp:TextBox id="txtEndDate" runat="server"></asp:TextBox><br>
<asp:Button id="Button1" runat="server" Text="Open"></asp:Button>
</form>
</body>
</HTML>
