<%@ Page Language="C#" MasterPageFile="~/Manage.Master" Inherits="Pelvitia.BackupExec.ApplianceTool.Web.FormTools" %>
<asp:Content ContentPlaceHolderID="Nest2Content" runat="server">
    <asp:Label ID="RemoteLaunchLabel" runat="server" />
    <div id="divTextInfo" runat="server"></div>
</asp:Content>
