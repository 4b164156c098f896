<%@ Page Language="C#" AutoEventWireup="true" Inherits="evteRio.WebPageExample" %>
<html>
<body>
    <form id="form1" runat="server">
        WebPage example: ?msg=... shows an alert, ?text=...&amp;name=... downloads the text.
    </form>
</body>
</html>
