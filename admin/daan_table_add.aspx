<%@ Page Language="C#" Inherits="admin_daan_table_add" %>
<%@ Register Src="yanz.ascx" TagName="yanz" TagPrefix="uc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>答案</title></head>
<body>
<form id="form1" runat="server">
<uc1:yanz ID="Yanz1" runat="server" />
<asp:Panel ID="Panel1" runat="server">
题目编号 <asp:TextBox ID="timubianhao" runat="server" /><br />
序号 <asp:TextBox ID="xuhao" runat="server" /><br />
内容 <asp:TextBox ID="neirong" runat="server" /><br />
正确 <asp:RadioButtonList ID="zhengque" runat="server" RepeatDirection="Horizontal">
<asp:ListItem>是</asp:ListItem><asp:ListItem>否</asp:ListItem>
</asp:RadioButtonList>
</asp:Panel>
<asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click1" />
</form>
</body>
</html>
