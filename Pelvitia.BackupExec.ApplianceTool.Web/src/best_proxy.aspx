<%@ Page Language="C#" MasterPageFile="~/ApplianceReconfiguration.Master" Inherits="Pelvitia.BackupExec.ApplianceTool.Web.FormProxy" %>
<asp:Content ContentPlaceHolderID="Nest3Content" runat="server">
    <div>
        <asp:Label ID="ProxyServerLabel" runat="server" />
        <asp:TextBox ID="ProxyServerTextBox" runat="server" />
    </div>
    <div>
        <asp:Label ID="ProxyPortLabel" runat="server" />
        <asp:TextBox ID="ProxyPortTextBox" runat="server" />
    </div>
    <div>
        <asp:CheckBox ID="EnableProxyCheckBox" runat="server" />
        <asp:Label ID="EnableProxyLabel" runat="server" />
    </div>
    <asp:Button ID="ProxySaveButton" runat="server" OnClick="ProxySaveButton_Click" />
    <asp:Button ID="ProxyResetButton" runat="server" OnClick="ProxyResetButton_Click" />
    <asp:Label ID="Message" runat="server" />
</asp:Content>
