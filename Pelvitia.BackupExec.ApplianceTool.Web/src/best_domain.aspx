<%@ Page Language="C#" MasterPageFile="~/ApplianceReconfiguration.Master" Inherits="Pelvitia.BackupExec.ApplianceTool.Web.FormDomain" %>
<asp:Content ContentPlaceHolderID="Nest3Content" runat="server">
    <div>
        <asp:Label ID="HostNameLabel" runat="server" />
        <asp:TextBox ID="txtHostName" runat="server" />
        <asp:HiddenField ID="OldHostName" runat="server" />
    </div>
    <asp:RadioButtonList ID="DomainRadioButton" runat="server">
        <asp:ListItem Value="0" Selected="True" />
        <asp:ListItem Value="1" />
    </asp:RadioButtonList>
    <div>
        <asp:Label ID="DomainNameLabel" runat="server" />
        <asp:TextBox ID="txtDomainName" runat="server" />
    </div>
    <div>
        <asp:Label ID="DomainUserNameLabel" runat="server" />
        <asp:TextBox ID="txtDomainUserName" runat="server" />
    </div>
    <div>
        <asp:Label ID="PasswordLabel" runat="server" />
        <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
    </div>
    <asp:Button ID="SaveDomainButton" runat="server" OnClick="SaveDomain_Click" />
    <asp:Button ID="ResetButton" runat="server" OnClick="ResetDomain_Click" />
    <asp:Label ID="Message" runat="server" />
    <div id="DomainCaption" runat="server"></div>
</asp:Content>
