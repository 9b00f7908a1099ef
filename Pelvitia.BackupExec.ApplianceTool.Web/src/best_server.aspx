<%@ Page Language="C#" MasterPageFile="~/Monitor.Master" Inherits="Pelvitia.BackupExec.ApplianceTool.Web.FormServer" %>
<asp:Content ContentPlaceHolderID="Nest2Content" runat="server">
    <div id="divTextCaption" runat="server"></div>
</asp:Content>
