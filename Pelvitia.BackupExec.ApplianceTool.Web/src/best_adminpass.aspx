<%@ Page Language="C#" MasterPageFile="~/ApplianceReconfiguration.Master" Inherits="Pelvitia.BackupExec.ApplianceTool.Web.FormAdminpass" %>
<asp:Content ContentPlaceHolderID="Nest3Content" runat="server">
    <div>
        <asp:Label ID="UserNameLabel" runat="server" />
        <asp:TextBox ID="UserNameTextbox" runat="server" />
    </div>
    <div>
        <asp:Label ID="PassLabel" runat="server" />
        <asp:TextBox ID="PassTextbox" runat="server" />
    </div>
    <div>
        <asp:Label ID="ConfirmPassLabel" runat="server" />
        <asp:TextBox ID="ConfirmPassTextbox" runat="server" />
    </div>
    <asp:Button ID="SavePassButton" runat="server" OnClick="SavePassButton_Click" />
    <asp:Button ID="ResetPassButton" runat="server" OnClick="ResetPassButton_Click" />
    <asp:Label ID="MessageLabel" runat="server" />
</asp:Content>
