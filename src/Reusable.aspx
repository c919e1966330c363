<%@ Page language="c#" %>
<HTML>
<HEAD><title>Home</title></HEAD>
<body>
<h2>Administrator's Home</h2>
<a href="../AdminControlPanel.aspx">Control Panel</a>
</body>
</HTML>
