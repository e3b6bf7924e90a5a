/*
 * On first load, lists sl_zhangjie rows matching the kechengbianhao query value, fifteen per page,
 * via my_b.page_list into Repeater1 and Literal1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;


public partial class admin_jie : System.Web.UI.Page
{
    public my_basic my_b = new my_basic();
    private my_conn my_c = new my_conn();
    public string key = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            long courseNumber;
            // Parsing as long keeps only a number in the filter text; missing or invalid input
            // becomes 0.
            if (!long.TryParse(Request.QueryString["kechengbianhao"], out courseNumber))
            {
                courseNumber = 0;
            }
            string where = "kechengbianhao=" + courseNumber.ToString() + "";
            string page = "1";
            try
            {
                // A missing page parameter throws on ToString; the catch keeps the default of 1.
                page = Request.QueryString["page"].ToString();
            }
            catch { }
            my_b.page_list("sl_zhangjie", where, "*", "order by paixu desc, id asc", 15, int.Parse(page), Repeater1, "jie.aspx?kechengbianhao=" + courseNumber.ToString() + "&page=$page$", Literal1);
        }
    }
}
