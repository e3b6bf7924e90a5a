<%@ Page Language="C#" Inherits="admin_zhang" %>
<%@ Register Src="yanz.ascx" TagName="yanz" TagPrefix="uc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>章</title></head>
<body>
<form id="form1" runat="server">
<uc1:yanz ID="Yanz1" runat="server" />
<a href="zhang_add.aspx?kechengbianhao=<%= HttpUtility.UrlEncode(Request.QueryString["kechengbianhao"]) %>">添加章</a>
<a href="jie.aspx?kechengbianhao=<%= HttpUtility.UrlEncode(Request.QueryString["kechengbianhao"]) %>">节</a>
<table>
<tr><th>编号</th><th>章名</th><th>价格</th><th>排序</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<tr><td><%# Eval("id") %></td><td><%# Eval("zhangming") %></td><td><%# Eval("jiage") %></td><td><%# Eval("paixu") %></td>
<td><a href="zhang_add.aspx?type=edit&id=<%# Eval("id") %>&kechengbianhao=<%# Eval("kechengbianhao") %>">修改</a>
<a href="zhang_add.aspx?type=del&id=<%# Eval("id") %>&kechengbianhao=<%# Eval("kechengbianhao") %>">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="Literal1" runat="server" />
</form>
</body>
</html>
