<%@ Page language="c#" AutoEventWireup="false" Inherits="egovDevelop1.AddServerUsr" %>
<HTML>
<HEAD><title>Add Server User</title></HEAD>
<body>
<form id="Form1" method="post" runat="server">
<h2>Add Server User</h2>
Group <asp:TextBox id="txtGroupID" runat="server" ReadOnly="True"></asp:TextBox>
<asp:TextBox id="txtServerID" runat="server" Visible="False"></asp:TextBox><br>
<asp:Label id="Label1" runat="server">Server</asp:Label>
<asp:DropDownList id="ddlServerName" runat="server"></asp:DropDownList><br>
<asp:Label id="Label2" runat="server">User name</asp:Label>
<asp:TextBox id="txtUserName" runat="server"></asp:TextBox><br>
<asp:Label id="Label3" runat="server">Password</asp:Label>
<asp:TextBox id="txtPassword" runat="server" TextMode="Password"></asp:TextBox><br>
<asp:Button id="Button1" runat="server" Text="Add"></asp:Button>
</form>
</body>
</HTML>
