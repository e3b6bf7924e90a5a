public partial class admin_Order_table_add
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected admin_yanz Yanz1;
    protected System.Web.UI.WebControls.DropDownList zhifufangshi;
    protected System.Web.UI.WebControls.DropDownList zhuangtai;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.WebControls.Repeater Repeater1;
    protected System.Web.UI.WebControls.Literal Literal5;
    protected System.Web.UI.WebControls.Literal Literal4;
    protected System.Web.UI.WebControls.TextBox TextBox1;
    protected System.Web.UI.WebControls.Button Button2;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
