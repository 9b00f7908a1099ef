<%@ Page Language="C#" MasterPageFile="~/ApplianceReconfiguration.Master" Inherits="Pelvitia.BackupExec.ApplianceTool.Web.FormPass" %>
<asp:Content ContentPlaceHolderID="Nest3Content" runat="server">
    <asp:Label ID="HeadlineUserInput" runat="server" />
    <div>
        <asp:Label ID="UserNameLabel" runat="server" />
        <asp:TextBox ID="UserNameTextbox" runat="server" />
    </div>
    <div>
        <asp:Label ID="UserPwLabel" runat="server" />
        <asp:TextBox ID="UserPwTextbox" runat="server" />
    </div>
    <div>
        <asp:Label ID="ConfirmUserPwLabel" runat="server" />
        <asp:TextBox ID="ConfirmUserPwTextbox" runat="server" />
    </div>
    <asp:Label ID="NoteUserInput" runat="server" />
    <asp:Button ID="SaveButton" runat="server" OnClick="SaveButton_Click" />
    <asp:Button ID="ResetButton" runat="server" OnClick="ResetButton_Click" />
    <asp:Label ID="MessageLabel" runat="server" />
</asp:Content>
