public partial class admin_jie_add
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected admin_yanz Yanz1;
    protected System.Web.UI.WebControls.TextBox kechengbianhao;
    protected System.Web.UI.WebControls.DropDownList zhangbianhao;
    protected System.Web.UI.WebControls.TextBox jieming;
    protected System.Web.UI.WebControls.TextBox jiage;
    protected System.Web.UI.WebControls.TextBox jieshao;
    protected System.Web.UI.WebControls.TextBox shijian;
    protected System.Web.UI.WebControls.TextBox shipindizhi;
    protected System.Web.UI.WebControls.RadioButtonList bofangqi;
    protected System.Web.UI.WebControls.TextBox renqi;
    protected System.Web.UI.WebControls.TextBox paixu;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
