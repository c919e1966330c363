<%@ Page language="c#" AutoEventWireup="false" Inherits="eGovTestOperation1.AddTender_step1" %>
<HTML>
<HEAD><title>Add Tender</title></HEAD>
<body>
<form id="Form1" method="post" runat="server">
<h2>Add Tender</h2>
Owner <asp:TextBox id="txttenderOwner" runat="server" ReadOnly="True"></asp:TextBox><br>
<asp:Label id="Label1" runat="server">Tender name</asp:Label>
<asp:TextBox id="txtTenderName" runat="server"></asp:TextBox><br>
<asp:Label id="Label2" runat="server">Description</asp:Label>
<asp:TextBox id="txtTenderDesc" runat="server"></asp:TextBox><br>
<asp:Label id="Label3" runat="server">Start date</asp:Label>
<asp:TextBox id="txtStartDate" runat="server"></asp:TextBox><br>
<asp:Label id="Label4" runat="server">End date</asp:Label>
<asp:TextBox id="txtEndDate" runat="server"></asp:TextBox><br>
<asp:Label id="Label6" runat="server">Tender opens</asp:Label>
<asp:TextBox id="txtTenderStart" runat="server"></asp:TextBox><br>
<asp:Label id="Label7" runat="server">Money</asp:Label>
<asp:TextBox id="txtTenderMoney" runat="server"></asp:TextBox><br>
<asp:Button id="Button1" runat="server" Text="Add"></asp:Button>
<asp:Button id="Button2" runat="server" Text="Cancel"></asp:Button>
</form>
</body>
</HTML>
