<%@ Page language="c#" AutoEventWireup="false" Inherits="EGovDP1.AddServiceW3" %>
<HTML>
<HEAD><title>Add Service</title></HEAD>
<body>
<form id="Form1" method="post" runat="server">
<asp:Label id="Label1" runat="server">The service is added.</asp:Label><br>
<asp:Button id="Button1" runat="server" Text="Control Panel"></asp:Button>
</form>
</body>
</HTML>
