/*
 * Lists the sl_Love_test_h rows whose u1 equals the id query value, highest id first and fifteen
 * per page, only on first load; my_b.page_list fills Repeater1 and Literal1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class admin_LoveTest_h : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected admin_yanz Yanz1;
    protected Repeater Repeater1;
    protected Literal Literal1;
    protected HtmlForm form1;

    public my_basic my_b = new my_basic();
    private my_conn my_c = new my_conn();
    public string key = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Doubling single quotes keeps the id inside the SQL string literal; a missing id
            // throws here.
            string sqlwhere = "u1='" + Request.QueryString["id"].ToString().Replace("'", "''") + "'";
            string page = "1";
            try
            {
                // A missing page value is caught and leaves page at "1"; a non-numeric one makes
                // int.Parse throw below.
                page = Request.QueryString["page"].ToString();
            }
            catch
            {
            }
            my_b.page_list("sl_Love_test_h", sqlwhere, "*", "order by id desc", 15, int.Parse(page), Repeater1, "LoveTest_h.aspx?id=" + HttpUtility.UrlEncode(Request.QueryString["id"]) + "&page=$page$", Literal1);
        }
    }
}
