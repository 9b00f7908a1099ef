<%@ Page Language="C#" Inherits="Pelvitia.BackupExec.ApplianceTool.Web.FormDefault" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="messageLabel" runat="server" />
    </form>
</body>
</html>
