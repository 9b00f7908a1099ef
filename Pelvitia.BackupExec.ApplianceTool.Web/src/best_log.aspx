<%@ Page Language="C#" MasterPageFile="~/Monitor.Master" Inherits="Pelvitia.BackupExec.ApplianceTool.Web.FormLog" %>
<asp:Content ContentPlaceHolderID="Nest2Content" runat="server">
    <asp:DropDownList ID="logType" runat="server">
        <asp:ListItem Value="0" Text="Simple log" />
        <asp:ListItem Value="1" Text="Detail log" />
    </asp:DropDownList>
    <asp:Button ID="displayButton" runat="server" OnClick="displayButton_Click" />
    <asp:LinkButton ID="linkButton" runat="server" />
    <asp:Image ID="imageManual" runat="server" />
    <div id="divTextLog" runat="server"></div>
</asp:Content>
