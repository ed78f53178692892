<%@ Page Language="C#" %>
<%@ Register TagPrefix="uc" TagName="ExchangeList" Src="~/ExchangeListUC.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Exchange indices</title></head>
<body>
    <form id="frmMain" runat="server">
        <uc:ExchangeList ID="ucExchangeList" runat="server" />
    </form>
</body>
</html>
