<%@ Page Language="C#" Inherits="admin_LoveTest_h" %>
<%@ Register Src="yanz.ascx" TagName="yanz" TagPrefix="uc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>测试结果</title></head>
<body>
<form id="form1" runat="server">
<uc1:yanz ID="Yanz1" runat="server" />
<a href="LoveTest_h_add.aspx?id=<%= HttpUtility.UrlEncode(Request.QueryString["id"]) %>">添加结果</a>
<table>
<tr><th>编号</th><th>结果</th><th>说明</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<tr><td><%# Eval("id") %></td><td><%# Eval("u2") %></td><td><%# Eval("u3") %></td>
<td><a href="LoveTest_h_add.aspx?type=edit&id=<%# Eval("id") %>">修改</a> <a href="LoveTest_h_add.aspx?type=del&id=<%# Eval("id") %>">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="Literal1" runat="server" />
</form>
</body>
</html>
