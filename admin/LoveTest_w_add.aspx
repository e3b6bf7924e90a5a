<%@ Page Language="C#" Inherits="admin_LoveTest_w_add" %>
<%@ Register Src="yanz.ascx" TagName="yanz" TagPrefix="uc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>测试问题</title></head>
<body>
<form id="form1" runat="server">
<uc1:yanz ID="Yanz1" runat="server" />
问题 <asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" /><br />
答案 <asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal">
<asp:ListItem>A</asp:ListItem><asp:ListItem>B</asp:ListItem><asp:ListItem>C</asp:ListItem><asp:ListItem>D</asp:ListItem>
</asp:RadioButtonList>
说明 <asp:TextBox ID="TextBox6" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click1" />
</form>
</body>
</html>
