<%@ Page Language="C#" MasterPageFile="~/Manage.Master" Inherits="Pelvitia.BackupExec.ApplianceTool.Web.FormShutdown" %>
<asp:Content ContentPlaceHolderID="Nest2Content" runat="server">
    <div id="divTextInfo" runat="server"></div>
    <asp:Button ID="RebootButton" runat="server" OnClick="Reboot_Click" />
    <asp:Button ID="ShutdownButton" runat="server" OnClick="Shutdown_Click" />
    <asp:Label ID="Message" runat="server" />
    <asp:LinkButton ID="LinkButton1" runat="server" />
    <asp:Image ID="Image1" runat="server" />
</asp:Content>
