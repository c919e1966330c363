<%@ Page language="c#" AutoEventWireup="false" Inherits="eGovTestOperation1.ClientConsumeRequestService3" %>
<HTML>
<HEAD><title>Service Data</title></HEAD>
<body>
<form id="Form1" method="post" runat="server">
<h2>Service Data</h2>
Table <asp:TextBox id="txtSrviceName" runat="server" ReadOnly="True"></asp:TextBox>
Citizen <asp:TextBox id="txtUNN" runat="server" ReadOnly="True"></asp:TextBox>
Service <asp:TextBox id="txtServiceID" runat="server" ReadOnly="True"></asp:TextBox>
Columns <asp:TextBox id="txtColCount" runat="server" ReadOnly="True"></asp:TextBox><br>
<asp:Panel id="Panel1" runat="server"></asp:Panel>
<asp:Button id="Button3" runat="server" Text="Save"></asp:Button>
</form>
</body>
</HTML>
