<%@ Page language="c#" AutoEventWireup="false" Inherits="eGovTestOperation1.AdminControlPanel" %>
<HTML>
<HEAD><title>Administrator Control Panel</title></HEAD>
<body>
<form id="Form1" method="post" runat="server">
<h2>Administrator Control Panel</h2>
<asp:Label id="Label1" runat="server">Explore</asp:Label>
<asp:DropDownList id="ddlExplore" runat="server" AutoPostBack="True">
<asp:ListItem Value="0">Groups</asp:ListItem>
<asp:ListItem Value="1">Users</asp:ListItem>
<asp:ListItem Value="2">Services</asp:ListItem>
<asp:ListItem Value="3">Tenders</asp:ListItem>
<asp:ListItem Value="4">Server users</asp:ListItem>
</asp:DropDownList>
<asp:TextBox id="txtExploreItem" runat="server" ReadOnly="True"></asp:TextBox>
<asp:Button id="Button1" runat="server" Text="Go"></asp:Button>
</form>
</body>
</HTML>
