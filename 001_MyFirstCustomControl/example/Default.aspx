<%@ Page Language="C#" %>
<%@ Register TagPrefix="my" Namespace="MyFirstCustomControl" Assembly="MyFirstCustomControl" %>
<html>
<body>
<my:HelloWorld runat="server" />
</body>
</html>
