<%@ Page Language="C#" MasterPageFile="~/ApplianceReconfiguration.Master" Inherits="Pelvitia.BackupExec.ApplianceTool.Web.FormDateTime" %>
<asp:Content ContentPlaceHolderID="Nest3Content" runat="server">
    <asp:Label ID="TimeSynchronizationLabel" runat="server" />
    <asp:RadioButtonList ID="NTPRadioButton" runat="server">
        <asp:ListItem Value="0" />
        <asp:ListItem Value="1" />
    </asp:RadioButtonList>
    <div>
        <asp:Label ID="NTPServerLabel" runat="server" />
        <asp:TextBox ID="txtNTPServer" runat="server" />
    </div>
    <div>
        <asp:Label ID="DateTimeLabel" runat="server" />
        <asp:TextBox ID="txtDate" runat="server" />
        <asp:ImageButton ID="imgbtnCalendar" runat="server" AlternateText="Calendar" />
        <asp:TextBox ID="txtTime" runat="server" />
        <div style="display: <%= Calendar.Style["Display"] %>">
            <asp:Calendar ID="Calendar" runat="server" style="Display: none" OnSelectionChanged="SelectionDate" />
        </div>
    </div>
    <div>
        <asp:Label ID="TimeZoneLabel" runat="server" />
        <asp:DropDownList ID="DropDownTimeZoneList" runat="server" />
    </div>
    <asp:Button ID="SaveButton" runat="server" OnClick="Save_Click" />
    <asp:Button ID="ResetButton" runat="server" OnClick="Reset_Click" />
    <asp:Label ID="Message" runat="server" />
</asp:Content>
