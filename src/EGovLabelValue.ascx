<%@ Control Language="c#" AutoEventWireup="false" Inherits="EGovDP1.EGovLabelValue" %>
<asp:Label id="lblItem" runat="server"></asp:Label>
<asp:TextBox id="txtItem" runat="server"></asp:TextBox><br>
