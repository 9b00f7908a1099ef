<%@ Page Language="C#" MasterPageFile="~/ApplianceReconfiguration.Master" Inherits="Pelvitia.BackupExec.ApplianceTool.Web.FormDNS" %>
<asp:Content ContentPlaceHolderID="Nest3Content" runat="server">
    <div>
        <asp:Label ID="DnsIpAddressLabel" runat="server" />
        <asp:TextBox ID="DnsIP" runat="server" />
    </div>
    <div>
        <asp:Label ID="DnsSuffixLabel" runat="server" />
        <asp:TextBox ID="DnsSuffix" runat="server" />
    </div>
    <div>
        <asp:Label ID="WinsIpAddressLabel" runat="server" />
        <asp:TextBox ID="WinsIP" runat="server" />
    </div>
    <asp:Button ID="SaveDNS" runat="server" OnClick="SaveDNS_Click" />
    <asp:Button ID="ResetDNS" runat="server" OnClick="ResetDNS_Click" />
    <asp:Label ID="Message" runat="server" />
</asp:Content>
