<%@ Page language="c#" AutoEventWireup="false" Inherits="eGovTestOperation1.WebForm1" %>
<HTML>
<HEAD><title>Add Service</title></HEAD>
<body>
<form id="Form1" method="post" runat="server">
<h2>Add Service</h2>
Ministry <asp:TextBox id="txtMinistryID" runat="server" ReadOnly="True"></asp:TextBox><br>
<asp:Label id="Label1" runat="server">Service name</asp:Label>
<asp:TextBox id="ServiceName" runat="server"></asp:TextBox><br>
<asp:Label id="Label2" runat="server">Description</asp:Label>
<asp:TextBox id="ServiceDesc" runat="server"></asp:TextBox><br>
<asp:Label id="Label3" runat="server">Service type</asp:Label>
<asp:DropDownList id="ddlServiceType" runat="server">
<asp:ListItem Value="1">Information</asp:ListItem>
<asp:ListItem Value="2">Request</asp:ListItem>
<asp:ListItem Value="3">Payment</asp:ListItem>
</asp:DropDownList>
<asp:TextBox id="txtServiceType" runat="server" ReadOnly="True"></asp:TextBox><br>
<asp:Label id="Label5" runat="server">Number of properties</asp:Label>
<asp:TextBox id="txtNumber" runat="server"></asp:TextBox><br>
<asp:Button id="Button1" runat="server" Text="Next"></asp:Button>
<asp:Button id="Button2" runat="server" Text="Cancel"></asp:Button>
</form>
</body>
</HTML>
