<%@ Page language="c#" %>
<HTML>
<HEAD><title>Vote Process</title></HEAD>
<body>
The vote process is ready. <a href="ControlPanel.htm">Control Panel</a>
</body>
</HTML>
