<%@ Page Language="C#" Inherits="admin_LoveTest_add" %>
<%@ Register Src="yanz.ascx" TagName="yanz" TagPrefix="uc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>心理测评</title></head>
<body>
<form id="form1" runat="server">
<uc1:yanz ID="Yanz1" runat="server" />
标题 <asp:TextBox ID="TextBox1" runat="server" /><br />
内容 <asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" /><br />
阅读数 <asp:TextBox ID="TextBox3" runat="server" /><br />
课程编号 <asp:TextBox ID="TextBox4" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click1" />
</form>
</body>
</html>
