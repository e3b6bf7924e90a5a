<%@ Page Language="C#" Inherits="admin_Order_table" %>
<%@ Register Src="yanz.ascx" TagName="yanz" TagPrefix="uc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>订单</title></head>
<body>
<form id="form1" runat="server">
<uc1:yanz ID="Yanz1" runat="server" />
<asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal" />
订单号 <asp:TextBox ID="TextBox1" runat="server" /> <asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" />
<table>
<tr><th>编号</th><th>订单号</th><th>用户名</th><th>状态</th><th>支付方式</th><th>时间</th><th>金额</th><th>二维码</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<tr><td><%# Eval("id") %></td><td><%# Eval("dingdanhao") %></td><td><%# Eval("yonghuming") %></td><td><%# Eval("zhuangtai") %></td>
<td><%# Eval("zhifufangshi") %></td><td><%# Eval("dtime") %></td><td><%# set_int_str(set_cart(Eval("dingdanhao").ToString())) %></td>
<td><%# set_erweima(Eval("erweima").ToString(), Eval("dingdanhao").ToString()) %></td>
<td><a href="Order_table_add.aspx?type=edit&id=<%# Eval("id") %>">修改</a> <a href="Order_table_add.aspx?type=del&id=<%# Eval("id") %>">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="Literal1" runat="server" />
</form>
</body>
</html>
