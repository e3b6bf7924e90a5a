<%@ Page Language="C#" Inherits="admin_LoveTest" %>
<%@ Register Src="yanz.ascx" TagName="yanz" TagPrefix="uc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>心理测评</title></head>
<body>
<form id="form1" runat="server">
<uc1:yanz ID="Yanz1" runat="server" />
<a href="LoveTest_add.aspx">添加心理测评</a>
<table>
<tr><th>编号</th><th>标题</th><th>阅读数</th><th>课程编号</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<tr><td><%# Eval("id") %></td><td><%# Eval("u1") %></td><td><%# Eval("n_read") %></td><td><%# Eval("kechengbianhao") %></td>
<td><a href="LoveTest_w.aspx?id=<%# Eval("id") %>">问题</a> <a href="LoveTest_h.aspx?id=<%# Eval("id") %>">结果</a>
<a href="LoveTest_add.aspx?type=edit&id=<%# Eval("id") %>">修改</a> <a href="LoveTest_add.aspx?type=del&id=<%# Eval("id") %>">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="Literal1" runat="server" />
</form>
</body>
</html>
