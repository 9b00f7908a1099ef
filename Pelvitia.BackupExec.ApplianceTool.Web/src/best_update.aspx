<%@ Page Language="C#" MasterPageFile="~/Appliance.Master" Inherits="Pelvitia.BackupExec.ApplianceTool.Web.FormUpdate" %>
<asp:Content ContentPlaceHolderID="Nest3Content" runat="server">
    <div id="divTextInfo" runat="server"></div>
</asp:Content>
