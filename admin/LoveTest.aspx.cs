/*
 * On first load, reads the page number from the query string and passes it, with table name,
 * filter, ordering and page size, to my_b.page_list along with Repeater1 and Literal1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.SqlTypes;

public partial class admin_LoveTest : System.Web.UI.Page
{
    public my_basic my_b = new my_basic();
    private my_conn my_c = new my_conn();
    public string key = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            string where_str = "id>0";
            string page = "1";
            // A missing page parameter makes ToString throw on null, so page stays "1".
            try { page = Request.QueryString["page"].ToString(); }
            catch { }
            // Page size is 15, newest id first.
            my_b.page_list("sl_Love_test", where_str, "*", "order by id desc", 15, int.Parse(page), Repeater1, "LoveTest.aspx?page=$page$", Literal1);
        }
    }
}
