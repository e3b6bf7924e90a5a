<%@ Page Language="C#" Inherits="admin_Order_table_add" %>
<%@ Register Src="yanz.ascx" TagName="yanz" TagPrefix="uc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>订单</title></head>
<body>
<form id="form1" runat="server">
<uc1:yanz ID="Yanz1" runat="server" />
<asp:Panel ID="Panel1" runat="server">
支付方式 <asp:DropDownList ID="zhifufangshi" runat="server" /><br />
订单状态 <asp:DropDownList ID="zhuangtai" runat="server" /><br />
</asp:Panel>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click1" />
<table>
<tr><th>课程编号</th><th>章编号</th><th>单价</th><th>数量</th><th>小计</th><th>到期</th></tr>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<tr><td><%# Eval("kechengbianhao") %></td><td><%# Eval("zhangbianhao") %></td><td><%# Eval("danjia") %></td><td><%# Eval("shuliang") %></td>
<td><%# get_zj(float.Parse(Eval("danjia").ToString()), float.Parse(Eval("shuliang").ToString())) %></td><td><%# Eval("jieshushijian") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
商品合计 <asp:Literal ID="Literal5" runat="server" /><br />
订单总价（含运费） <asp:Literal ID="Literal4" runat="server" /><br />
优惠券编号 <asp:TextBox ID="TextBox1" runat="server" /> <asp:Button ID="Button2" runat="server" Text="使用优惠券" OnClick="Button2_Click" />
</form>
</body>
</html>
