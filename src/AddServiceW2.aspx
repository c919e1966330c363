<%@ Page language="c#" AutoEventWireup="false" Inherits="EGovDP1.AddServiceW2_1" %>
<HTML>
<HEAD><title>Add Service</title></HEAD>
<body>
<form id="Form1" method="post" runat="server">
<h2>Add Service: its properties</h2>
Ministry <asp:TextBox id="txtministryID" runat="server" ReadOnly="True"></asp:TextBox>
Service <asp:TextBox id="txtServiceID" runat="server" ReadOnly="True"></asp:TextBox>
<asp:TextBox id="txtServiceNAme" runat="server" ReadOnly="True"></asp:TextBox><br>
Type <asp:TextBox id="txtServiceType" runat="server" ReadOnly="True"></asp:TextBox>
Properties <asp:TextBox id="txtProperties" runat="server" ReadOnly="True"></asp:TextBox>
<asp:Button id="btnCreateService" runat="server" Text="Create Service"></asp:Button><br>
<asp:Panel id="Panel1" runat="server"></asp:Panel>
</form>
</body>
</HTML>
