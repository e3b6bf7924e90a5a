public partial class admin_jie
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected admin_yanz Yanz1;
    protected System.Web.UI.WebControls.Repeater Repeater1;
    protected System.Web.UI.WebControls.Literal Literal1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
