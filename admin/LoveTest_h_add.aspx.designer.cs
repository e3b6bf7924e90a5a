public partial class admin_LoveTest_h_add
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::admin_yanz Yanz1;
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    protected global::System.Web.UI.WebControls.TextBox TextBox2;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
