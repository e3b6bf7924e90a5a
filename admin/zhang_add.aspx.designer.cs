public partial class admin_zhang_add
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected admin_yanz Yanz1;
    protected System.Web.UI.WebControls.TextBox kechengbianhao;
    protected System.Web.UI.WebControls.TextBox zhangming;
    protected System.Web.UI.WebControls.TextBox jiage;
    protected System.Web.UI.WebControls.TextBox paixu;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
