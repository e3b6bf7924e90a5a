public partial class admin_Order_table
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected admin_yanz Yanz1;
    protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
    protected System.Web.UI.WebControls.TextBox TextBox1;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.Repeater Repeater1;
    protected System.Web.UI.WebControls.Literal Literal1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
