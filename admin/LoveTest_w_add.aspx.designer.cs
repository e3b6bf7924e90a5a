public partial class admin_LoveTest_w_add
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected admin_yanz Yanz1;
    protected System.Web.UI.WebControls.TextBox TextBox1;
    protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
    protected System.Web.UI.WebControls.TextBox TextBox6;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
