/*
 * Shows one page of 15 rows from the sl_rss table, highest id first, by passing the page number
 * from the query string to my_b.page_list, which fills Repeater1 and Literal1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb; 
using System.Security.Cryptography;

public partial class admin_rss_table : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected admin_yanz Yanz1;
    protected Repeater Repeater1;
    protected Literal Literal1;
    protected HtmlForm form1;

    public my_basic my_b = new my_basic();
    my_conn my_c = new my_conn ();
    public string key = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Page.IsPostBack == false)
        {
            string wh = "id>0";
            string cur_page = "1";
            // A missing "page" parameter makes ToString throw on null, and the catch keeps the
            // default "1".
            try { cur_page = Request.QueryString["page"].ToString(); }
            catch { }
            int page_no;
            // Non-numeric input such as "abc" also falls back to page 1.
            if (!int.TryParse(cur_page, out page_no))
                page_no = 1;
            // The $page$ placeholder in the link pattern is passed on for page_list to fill in.
            my_b.page_list("sl_rss", wh, "*", "order by id desc", 15, page_no, this.Repeater1, "rss_table.aspx?page=$page$", this.Literal1);
        }
    }
}
