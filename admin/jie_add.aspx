<%@ Page Language="C#" Inherits="admin_jie_add" %>
<%@ Register Src="yanz.ascx" TagName="yanz" TagPrefix="uc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>节</title></head>
<body>
<form id="form1" runat="server">
<uc1:yanz ID="Yanz1" runat="server" />
<asp:Panel ID="Panel1" runat="server">
课程编号 <asp:TextBox ID="kechengbianhao" runat="server" /><br />
章 <asp:DropDownList ID="zhangbianhao" runat="server" /><br />
节名 <asp:TextBox ID="jieming" runat="server" /><br />
价格 <asp:TextBox ID="jiage" runat="server" /><br />
介绍 <asp:TextBox ID="jieshao" runat="server" TextMode="MultiLine" /><br />
时间 <asp:TextBox ID="shijian" runat="server" /><br />
视频地址 <asp:TextBox ID="shipindizhi" runat="server" /><br />
播放器 <asp:RadioButtonList ID="bofangqi" runat="server" RepeatDirection="Horizontal">
<asp:ListItem>系统</asp:ListItem><asp:ListItem>mediaplayer</asp:ListItem>
</asp:RadioButtonList>
人气 <asp:TextBox ID="renqi" runat="server" /><br />
排序 <asp:TextBox ID="paixu" runat="server" /><br />
</asp:Panel>
<asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click1" />
</form>
</body>
</html>
