<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="Pelvitia.BackupExec.ApplianceTool.Web.FormFinish" %>
<asp:Content ContentPlaceHolderID="Nest1Content" runat="server">
    <asp:Label ID="CommentLabel" runat="server" />
    <div id="MessageArea0" runat="server"></div>
    <asp:Button ID="FinishButton" runat="server" OnClick="FinishButton_Click" />
    <asp:Button ID="RebootButton" runat="server" OnClick="RebootButton_Click" />
    <div id="MessageArea" runat="server"></div>
    <script type="text/javascript">
        function confirmButton(id, msg) { var b = document.getElementById(id); if (b) b.onclick = function () { return confirm(msg); }; }
        confirmButton('<%= FinishButton.ClientID %>', '<%= HttpUtility.JavaScriptStringEncode(GetConfirmMessage(FinishButton.ID)) %>');
        confirmButton('<%= RebootButton.ClientID %>', '<%= HttpUtility.JavaScriptStringEncode(GetConfirmMessage(RebootButton.ID)) %>');
    </script>
</asp:Content>
