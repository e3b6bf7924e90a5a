<%@ Page Language="C#" Inherits="admin_peizhi_table_add" %>
<%@ Register Src="yanz.ascx" TagName="yanz" TagPrefix="uc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>配置类型</title></head>
<body>
<form id="form1" runat="server">
<uc1:yanz ID="Yanz1" runat="server" />
名称 <asp:TextBox ID="TextBox1" runat="server" /><br />
上级 <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" /><br />
排序 <asp:TextBox ID="TextBox2" runat="server" /><br />
<asp:Panel ID="Panel1" runat="server">类别 <asp:RadioButtonList ID="RadioButtonList2" runat="server" RepeatDirection="Horizontal" /></asp:Panel>
<asp:Panel ID="Panel2" runat="server">字段类型 <asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal" /></asp:Panel>
<asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click1" />
</form>
</body>
</html>
