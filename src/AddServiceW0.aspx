<%@ Page language="c#" AutoEventWireup="false" Inherits="eGovTestOperation1.AddServiceW0" %>
<HTML>
<HEAD><title>Add Service</title></HEAD>
<body>
<form id="Form1" method="post" runat="server">
<h2>Add Service: sign in</h2>
<asp:Label id="Label1" runat="server">User name</asp:Label>
<asp:TextBox id="txtUserName" runat="server"></asp:TextBox><br>
<asp:Label id="Label2" runat="server">Password</asp:Label>
<asp:TextBox id="txtPasssword" runat="server" TextMode="Password"></asp:TextBox><br>
<asp:Button id="Button1" runat="server" Text="Sign in"></asp:Button>
<asp:Button id="Button2" runat="server" Text="Cancel"></asp:Button>
</form>
</body>
</HTML>
