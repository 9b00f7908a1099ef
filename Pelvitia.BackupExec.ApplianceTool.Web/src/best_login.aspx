<%@ Page Language="C#" Inherits="Pelvitia.BackupExec.ApplianceTool.Web.FormLogin" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title><%= PageTitle %></title>
</head>
<body>
    <form id="loginForm" runat="server">
        <asp:HiddenField ID="errorFlag" runat="server" />
        <div>
            <asp:Label ID="userNameLabel" runat="server" />
            <asp:TextBox ID="userName" runat="server" />
        </div>
        <div>
            <asp:Label ID="passwordLabel" runat="server" />
            <asp:TextBox ID="password" runat="server" TextMode="Password" />
        </div>
        <asp:Button ID="loginButton" runat="server" OnClick="btnLogin_Click" />
        <asp:Label ID="message" runat="server" />
        <asp:LinkButton ID="manual" runat="server" />
        <div id="divTextCaption" runat="server"></div>
        <div id="divTextCopyright" runat="server"></div>
    </form>
</body>
</html>
