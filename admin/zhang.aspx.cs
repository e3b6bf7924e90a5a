/*
 * Shows sl_zhang rows matching the kechengbianhao query value, 15 per page, on first load only.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
public partial class admin_zhang : System.Web.UI.Page
{
    public my_basic my_b = new my_basic();
    my_conn my_c = new my_conn();
    public string key = "";
	protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            // Doubling single quotes keeps the value inside the quoted SQL literal, e.g. a'b
            // becomes 'a''b'.
            string strW = "kechengbianhao='" + Request.QueryString["kechengbianhao"].ToString().Replace("'", "''") + "'"; //条件
            string pageIndex = "1";
            // A missing page parameter makes ToString throw, so the default 1 stays.
            try { pageIndex = Request.QueryString["page"].ToString(); }
            catch { }
            // The link template carries a $page$ placeholder for page_list.
            my_b.page_list("sl_zhang", strW, "*", "order by paixu desc, id asc", 15, int.Parse(pageIndex), Repeater1, "zhang.aspx?kechengbianhao=" + HttpUtility.UrlEncode(Request.QueryString["kechengbianhao"].ToString()) + "&page=$page$", Literal1);    //分页
        }
    }
}
