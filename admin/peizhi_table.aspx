<%@ Page Language="C#" Inherits="admin_peizhi_table" %>
<%@ Register Src="yanz.ascx" TagName="yanz" TagPrefix="uc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>配置类型</title></head>
<body>
<form id="form1" runat="server">
<uc1:yanz ID="Yanz1" runat="server" />
<a href="peizhi_table_add.aspx?classid=<%= classid %>">添加类型</a>
<asp:TextBox ID="TextBox1" runat="server" /> <asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click1" />
<table>
<tr><th>编号</th><th>名称</th><th>上级</th><th>字段类型</th><th>排序</th><th>类别</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<tr><td><%# Eval("id") %></td><td><%# Eval("u1") %></td><td><%# getstring(Eval("classid").ToString()) %></td><td><%# Eval("u2") %></td>
<td><%# Eval("u3") %></td><td><%# Eval("leixing") %></td>
<td><a href="peizhi_table.aspx?classid=<%# Eval("id") %>">下级</a> <a href="peizhi_table_add.aspx?type=edit&id=<%# Eval("id") %>">修改</a>
<a href="peizhi_table_add.aspx?type=del&id=<%# Eval("id") %>">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="Literal1" runat="server" />
</form>
</body>
</html>
