<%@ Page language="c#" AutoEventWireup="false" Inherits="eGovTestOperation1.AddGroup" %>
<HTML>
<HEAD><title>Add Group</title></HEAD>
<body>
<form id="Form1" method="post" runat="server">
<h2>Add Group</h2>
<asp:Label id="Label2" runat="server">Group name</asp:Label>
<asp:TextBox id="TextBox1" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="Enter the group's name"></asp:RequiredFieldValidator><br>
<asp:Label id="Label3" runat="server">Description</asp:Label>
<asp:TextBox id="TextBox2" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox2" ErrorMessage="Enter the group's description"></asp:RequiredFieldValidator><br>
<asp:Label id="Label4" runat="server">Kind</asp:Label>
<asp:DropDownList id="DropDownList1" runat="server">
<asp:ListItem Value="1">Ministry</asp:ListItem>
<asp:ListItem Value="2">Company</asp:ListItem>
<asp:ListItem Value="3">Citizen</asp:ListItem>
<asp:ListItem Value="4">Administrator</asp:ListItem>
</asp:DropDownList><br>
<asp:Button id="Button1" runat="server" Text="Add"></asp:Button>
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="ControlPanel.htm">Cancel</asp:HyperLink>
</form>
</body>
</HTML>
