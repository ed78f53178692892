<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserControls_ExchangeListUC" %>
<%@ Register TagPrefix="ft" Namespace="FTWebControl" Assembly="Program" %>
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<ft:FTWebLiteral ID="selExch" runat="server" />
<asp:TreeView ID="tvMain" runat="server" ShowCheckBoxes="All">
    <Nodes>
        <asp:TreeNode Text="Indices" Value="0" />
    </Nodes>
</asp:TreeView>
<asp:Label ID="lblMessage" runat="server" />
<asp:Button ID="btnSubmit" runat="server" Text="Submit" />
