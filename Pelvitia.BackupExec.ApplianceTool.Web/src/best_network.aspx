<%@ Page Language="C#" MasterPageFile="~/ApplianceReconfiguration.Master" Inherits="Pelvitia.BackupExec.ApplianceTool.Web.FormNetwork" %>
<asp:Content ContentPlaceHolderID="Nest3Content" runat="server">
    <div id="TopInformationArea" runat="server"></div>
    <table>
        <tr>
            <td><asp:Label ID="DHCPLabel" runat="server" /></td>
            <td><asp:Label ID="IPLabel" runat="server" /></td>
            <td><asp:Label ID="NetMaskLabel" runat="server" /></td>
            <td><asp:Label ID="NICLabel" runat="server" /></td>
            <td><asp:Label ID="GatewayLabel" runat="server" /></td>
            <td></td>
        </tr>
        <tr>
            <td><asp:CheckBox ID="DHCPCheck" runat="server" AutoPostBack="true" OnCheckedChanged="DHCPCheck_CheckedChanged" /></td>
            <td><asp:TextBox ID="IPInput" runat="server" /></td>
            <td><asp:TextBox ID="NetMaskInput" runat="server" /></td>
            <td><asp:DropDownList ID="NICDisplayNameInput" runat="server" /></td>
            <td><asp:TextBox ID="GatewayInput" runat="server" /></td>
            <td><asp:Button ID="AddButton" runat="server" OnClick="AddButton_Click" /></td>
        </tr>
    </table>
    <asp:Label ID="AppliedConfigLabel" runat="server" />
    <asp:Label ID="DescriptionNetworkLabel" runat="server" />
    <asp:Panel ID="DisplayAreaPanel" runat="server">
        <table>
            <tr>
                <td><asp:Label ID="LineNoLabel_1" runat="server" /></td>
                <td><asp:TextBox ID="IPDisp_1" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NetMaskDisp_1" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NICDisplayName_1" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="GatewayDisp_1" runat="server" ReadOnly="true" /></td>
                <td></td>
            </tr>
            <tr>
                <td><asp:Label ID="LineNoLabel_2" runat="server" /></td>
                <td><asp:TextBox ID="IPDisp_2" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NetMaskDisp_2" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NICDisplayName_2" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="GatewayDisp_2" runat="server" ReadOnly="true" /></td>
                <td><asp:Button ID="RemoveButton_2" runat="server" OnClick="RemoveButton_Click" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="LineNoLabel_3" runat="server" /></td>
                <td><asp:TextBox ID="IPDisp_3" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NetMaskDisp_3" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NICDisplayName_3" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="GatewayDisp_3" runat="server" ReadOnly="true" /></td>
                <td><asp:Button ID="RemoveButton_3" runat="server" OnClick="RemoveButton_Click" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="LineNoLabel_4" runat="server" /></td>
                <td><asp:TextBox ID="IPDisp_4" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NetMaskDisp_4" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NICDisplayName_4" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="GatewayDisp_4" runat="server" ReadOnly="true" /></td>
                <td><asp:Button ID="RemoveButton_4" runat="server" OnClick="RemoveButton_Click" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="LineNoLabel_5" runat="server" /></td>
                <td><asp:TextBox ID="IPDisp_5" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NetMaskDisp_5" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NICDisplayName_5" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="GatewayDisp_5" runat="server" ReadOnly="true" /></td>
                <td><asp:Button ID="RemoveButton_5" runat="server" OnClick="RemoveButton_Click" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="LineNoLabel_6" runat="server" /></td>
                <td><asp:TextBox ID="IPDisp_6" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NetMaskDisp_6" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NICDisplayName_6" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="GatewayDisp_6" runat="server" ReadOnly="true" /></td>
                <td><asp:Button ID="RemoveButton_6" runat="server" OnClick="RemoveButton_Click" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="LineNoLabel_7" runat="server" /></td>
                <td><asp:TextBox ID="IPDisp_7" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NetMaskDisp_7" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NICDisplayName_7" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="GatewayDisp_7" runat="server" ReadOnly="true" /></td>
                <td><asp:Button ID="RemoveButton_7" runat="server" OnClick="RemoveButton_Click" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="LineNoLabel_8" runat="server" /></td>
                <td><asp:TextBox ID="IPDisp_8" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NetMaskDisp_8" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NICDisplayName_8" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="GatewayDisp_8" runat="server" ReadOnly="true" /></td>
                <td><asp:Button ID="RemoveButton_8" runat="server" OnClick="RemoveButton_Click" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="LineNoLabel_9" runat="server" /></td>
                <td><asp:TextBox ID="IPDisp_9" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NetMaskDisp_9" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NICDisplayName_9" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="GatewayDisp_9" runat="server" ReadOnly="true" /></td>
                <td><asp:Button ID="RemoveButton_9" runat="server" OnClick="RemoveButton_Click" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="LineNoLabel_10" runat="server" /></td>
                <td><asp:TextBox ID="IPDisp_10" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NetMaskDisp_10" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NICDisplayName_10" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="GatewayDisp_10" runat="server" ReadOnly="true" /></td>
                <td><asp:Button ID="RemoveButton_10" runat="server" OnClick="RemoveButton_Click" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="LineNoLabel_11" runat="server" /></td>
                <td><asp:TextBox ID="IPDisp_11" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NetMaskDisp_11" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NICDisplayName_11" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="GatewayDisp_11" runat="server" ReadOnly="true" /></td>
                <td><asp:Button ID="RemoveButton_11" runat="server" OnClick="RemoveButton_Click" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="LineNoLabel_12" runat="server" /></td>
                <td><asp:TextBox ID="IPDisp_12" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NetMaskDisp_12" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NICDisplayName_12" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="GatewayDisp_12" runat="server" ReadOnly="true" /></td>
                <td><asp:Button ID="RemoveButton_12" runat="server" OnClick="RemoveButton_Click" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="LineNoLabel_13" runat="server" /></td>
                <td><asp:TextBox ID="IPDisp_13" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NetMaskDisp_13" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NICDisplayName_13" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="GatewayDisp_13" runat="server" ReadOnly="true" /></td>
                <td><asp:Button ID="RemoveButton_13" runat="server" OnClick="RemoveButton_Click" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="LineNoLabel_14" runat="server" /></td>
                <td><asp:TextBox ID="IPDisp_14" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NetMaskDisp_14" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NICDisplayName_14" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="GatewayDisp_14" runat="server" ReadOnly="true" /></td>
                <td><asp:Button ID="RemoveButton_14" runat="server" OnClick="RemoveButton_Click" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="LineNoLabel_15" runat="server" /></td>
                <td><asp:TextBox ID="IPDisp_15" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NetMaskDisp_15" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="NICDisplayName_15" runat="server" ReadOnly="true" /></td>
                <td><asp:TextBox ID="GatewayDisp_15" runat="server" ReadOnly="true" /></td>
                <td><asp:Button ID="RemoveButton_15" runat="server" OnClick="RemoveButton_Click" /></td>
            </tr>
        </table>
    </asp:Panel>
    <div id="LowInformationArea" runat="server"></div>
    <asp:Label ID="NoteLabel" runat="server" />
    <asp:Label ID="NoteLabel2" runat="server" />
    <asp:Label ID="MessageLabel" runat="server" />
    <asp:Panel ID="HiddenPanel" runat="server">
        <asp:HiddenField ID="hiddenNicID_1" runat="server" />
        <asp:HiddenField ID="hiddenNicID_2" runat="server" />
        <asp:HiddenField ID="hiddenNicID_3" runat="server" />
        <asp:HiddenField ID="hiddenNicID_4" runat="server" />
        <asp:HiddenField ID="hiddenNicID_5" runat="server" />
        <asp:HiddenField ID="hiddenNicID_6" runat="server" />
        <asp:HiddenField ID="hiddenNicID_7" runat="server" />
        <asp:HiddenField ID="hiddenNicID_8" runat="server" />
        <asp:HiddenField ID="hiddenNicID_9" runat="server" />
        <asp:HiddenField ID="hiddenNicID_10" runat="server" />
        <asp:HiddenField ID="hiddenNicID_11" runat="server" />
        <asp:HiddenField ID="hiddenNicID_12" runat="server" />
        <asp:HiddenField ID="hiddenNicID_13" runat="server" />
        <asp:HiddenField ID="hiddenNicID_14" runat="server" />
        <asp:HiddenField ID="hiddenNicID_15" runat="server" />
    </asp:Panel>
</asp:Content>
