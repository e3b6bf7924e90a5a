<%@ Page Language="C#" Inherits="admin_zhang_add" %>
<%@ Register Src="yanz.ascx" TagName="yanz" TagPrefix="uc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>章</title></head>
<body>
<form id="form1" runat="server">
<uc1:yanz ID="Yanz1" runat="server" />
<asp:Panel ID="Panel1" runat="server">
课程编号 <asp:TextBox ID="kechengbianhao" runat="server" /><br />
章名 <asp:TextBox ID="zhangming" runat="server" /><br />
价格 <asp:TextBox ID="jiage" runat="server" /><br />
排序 <asp:TextBox ID="paixu" runat="server" /><br />
</asp:Panel>
<asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click1" />
</form>
</body>
</html>
