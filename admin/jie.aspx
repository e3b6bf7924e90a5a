<%@ Page Language="C#" Inherits="admin_jie" %>
<%@ Register Src="yanz.ascx" TagName="yanz" TagPrefix="uc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>节</title></head>
<body>
<form id="form1" runat="server">
<uc1:yanz ID="Yanz1" runat="server" />
<a href="jie_add.aspx?kechengbianhao=<%= HttpUtility.UrlEncode(Request.QueryString["kechengbianhao"]) %>">添加节</a>
<table>
<tr><th>编号</th><th>章编号</th><th>节名</th><th>价格</th><th>时间</th><th>播放器</th><th>人气</th><th>排序</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<tr><td><%# Eval("id") %></td><td><%# Eval("zhangbianhao") %></td><td><%# Eval("jieming") %></td><td><%# Eval("jiage") %></td>
<td><%# Eval("shijian") %></td><td><%# Eval("bofangqi") %></td><td><%# Eval("renqi") %></td><td><%# Eval("paixu") %></td>
<td><a href="jie_add.aspx?type=edit&id=<%# Eval("id") %>&kechengbianhao=<%# Eval("kechengbianhao") %>">修改</a>
<a href="jie_add.aspx?type=del&id=<%# Eval("id") %>&kechengbianhao=<%# Eval("kechengbianhao") %>">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="Literal1" runat="server" />
</form>
</body>
</html>
