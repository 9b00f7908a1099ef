<%@ Page Language="C#" MasterPageFile="~/Monitor.Master" Inherits="Pelvitia.BackupExec.ApplianceTool.Web.FormAlert" %>
<asp:Content ContentPlaceHolderID="Nest2Content" runat="server">
    <asp:Label ID="alertLabel" runat="server" />
    <asp:RadioButton ID="normalButton" runat="server" GroupName="alert" />
    <asp:RadioButton ID="errorButton" runat="server" GroupName="alert" />
    <asp:LinkButton ID="linkButton" runat="server" />
    <asp:Image ID="imageManual" runat="server" />
    <div id="divTextInfo" runat="server"></div>
</asp:Content>
