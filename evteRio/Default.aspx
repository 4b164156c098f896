<%@ Page Language="C#" AutoEventWireup="true" Inherits="evteRio._Default" %>
<html>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
