<%@ Page Language="C#" Inherits="admin_LoveTest_h_add" %>
<%@ Register Src="yanz.ascx" TagName="yanz" TagPrefix="uc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>测试结果</title></head>
<body>
<form id="form1" runat="server">
<uc1:yanz ID="Yanz1" runat="server" />
结果 <asp:TextBox ID="TextBox1" runat="server" /><br />
说明 <asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" /><br />
<asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click1" />
</form>
</body>
</html>
