<%@ Page Language="C#" Inherits="ASP.admin_daan_table" %>
<%@ Register Src="yanz.ascx" TagName="yanz" TagPrefix="uc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>答案</title></head>
<body>
<form id="form1" runat="server">
<uc1:yanz ID="Yanz1" runat="server" />
<a href="daan_table_add.aspx?timubianhao=<%= HttpUtility.UrlEncode(Request.QueryString["timubianhao"]) %>">添加答案</a>
<table>
<tr><th>编号</th><th>序号</th><th>内容</th><th>正确</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<tr><td><%# Eval("id") %></td><td><%# Eval("xuhao") %></td><td><%# Eval("neirong") %></td><td><%# Eval("zhengque") %></td>
<td><a href="daan_table_add.aspx?type=edit&id=<%# Eval("id") %>&timubianhao=<%# Eval("timubianhao") %>">修改</a>
<a href="daan_table_add.aspx?type=del&id=<%# Eval("id") %>&timubianhao=<%# Eval("timubianhao") %>">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="Literal1" runat="server" />
</form>
</body>
</html>
