<%@ Page language="c#" %>
<HTML>
<HEAD><title>Add Tender</title></HEAD>
<body>
The tender is added. <a href="ControlPanel.htm">Control Panel</a>
</body>
</HTML>
