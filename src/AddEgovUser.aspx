<%@ Page language="c#" AutoEventWireup="false" Inherits="eGovTestOperation1.AddEgovUser" %>
<HTML>
<HEAD><title>Add User</title></HEAD>
<body>
<form id="Form1" method="post" runat="server">
<h2>Add User</h2>
<asp:Label id="Label4" runat="server">Group</asp:Label>
<asp:DropDownList id="DropDownList1" runat="server"></asp:DropDownList><br>
<asp:Label id="Label1" runat="server">User name</asp:Label>
<asp:TextBox id="TextBox1" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="Enter the user's name"></asp:RequiredFieldValidator><br>
<asp:Label id="Label2" runat="server">Password</asp:Label>
<asp:TextBox id="TextBox2" runat="server" TextMode="Password"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox2" ErrorMessage="Enter the password"></asp:RequiredFieldValidator><br>
<asp:Label id="Label3" runat="server">Password again</asp:Label>
<asp:TextBox id="TextBox3" runat="server" TextMode="Password"></asp:TextBox>
<asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="TextBox3" ControlToCompare="TextBox2" ErrorMessage="The passwords don't match"></asp:CompareValidator><br>
<asp:Button id="Button1" runat="server" Text="Add"></asp:Button>
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="ControlPanel.htm">Cancel</asp:HyperLink>
</form>
</body>
</HTML>
