<%@ Page language="c#" AutoEventWireup="false" Inherits="EGovDP1.ClientConsumeRequestService1_1" %>
<HTML>
<HEAD><title>Request a Service</title></HEAD>
<body>
<form id="Form1" method="post" runat="server">
<h2>Request a Service</h2>
Service <asp:TextBox id="txtServiceID" runat="server" ReadOnly="True"></asp:TextBox>
<asp:TextBox id="txtSrviceName" runat="server" ReadOnly="True"></asp:TextBox>
Citizen <asp:TextBox id="txtUNN" runat="server" ReadOnly="True"></asp:TextBox>
Items <asp:TextBox id="txtRowCount" runat="server" ReadOnly="True"></asp:TextBox><br>
<asp:Panel id="Panel1" runat="server"></asp:Panel>
<asp:Button id="Button3" runat="server" Text="Check"></asp:Button>
<asp:Button id="Button1" runat="server" Text="Back"></asp:Button>
<asp:LinkButton id="LinkButton1" runat="server">Home</asp:LinkButton>
</form>
</body>
</HTML>
