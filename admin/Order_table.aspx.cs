/*
 * Builds an admin order list page. On first load it fills a status radio list from Parameter rows
 * with classid 82 and reads status, key and page from the query string. It then builds a LIKE
 * filter on status and order number and passes it to my_b.page_list, which fills Repeater1 and the
 * pager in Literal1 at 15 rows per page, newest id first. The search button redirects back here,
 * so filtering always goes through the query string.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class admin_Order_table : System.Web.UI.Page
{
    public my_basic my_b = new my_basic();
    my_conn my_c = new my_conn();
    public string key = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        { 
            RadioButtonList1.DataSource = my_c.GetTable("select u1 from " + ConfigurationSettings.AppSettings["Prefix"].ToString() + "Parameter" + " where classid=82");
            RadioButtonList1.DataTextField = "u1";
            RadioButtonList1.DataValueField = "u1";
            RadioButtonList1.DataBind();
            RadioButtonList1.Items.Insert(0, "全部");
            RadioButtonList1.Items[0].Value = "";
            string sqlstr = "", page = "1",zhuangtai="";
            // A missing parameter makes ToString throw on null, and the empty catch keeps the
            // default.
            try
            {
                zhuangtai = Request.QueryString["zhuangtai"].ToString();
            }
            catch
            { }
            for (int i = 0; i < RadioButtonList1.Items.Count; i++)
            {
                if (RadioButtonList1.Items[i].Value== zhuangtai )
                {
                    RadioButtonList1.Items[i].Selected = true;
                }
            }
            
            try
            {
                page = Request.QueryString["page"].ToString();
            }
            catch
            { }

            try
            {
                key = Request.QueryString["key"].ToString();
            }
            catch
            { }

            // Doubling quotes keeps the value inside the SQL string literal.
            sqlstr = "zhuangtai like '%" + zhuangtai.Replace("'", "''") + "%'";
            if (key != "")
            {
                if (sqlstr != "")
                {
                    sqlstr = sqlstr + " and dingdanhao like '%" + key.Replace("'", "''") + "%'";
                }
                else
                {
                    sqlstr = " dingdanhao like '%" + key.Replace("'", "''") + "%'";
                }
            }

            // A page value that is not a number makes int.Parse throw.
            my_b.page_list("sl_order", sqlstr, "*", "order by id desc", 15, int.Parse(page), Repeater1, "Order_table.aspx?key=" + UrlParam(key) + "&zhuangtai=" + UrlParam(zhuangtai) + "&page=$page$", Literal1);
 
        }
    }
   
    private static string UrlParam(string value)
    {
        // UrlEncode leaves apostrophes as they are, so they become %27.
        return HttpUtility.UrlEncode(value ?? "").Replace("'", "%27");
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // No page parameter is passed, so a new search starts at page 1.
        Response.Redirect("Order_table.aspx?zhuangtai=" + RadioButtonList1.SelectedValue + "&key=" + UrlParam(TextBox1.Text) + "");
    }

    public string set_erweima(string erweima, string dingdanhao)
    {
        if (erweima == "")
        {
            return "<a href='/seterweima.aspx?id=" + erweima + "&dingdanhao=" + dingdanhao + "' target='_blank'>设置二维码</a>";
        }
        else
        {
            return "已设置";
        }
    }
    public string set_cart(string dingdanhao)
    {
        // With no cart rows, SUM yields NULL, which ToString turns into an empty string.
        return my_c.GetTable("select sum(xiaoji) as s_count from sl_cart where  dingdanbianhao='" + (dingdanhao ?? "").Replace("'", "''") + "'").Rows[0]["s_count"].ToString();
    }
    public string set_int_str(string g1)
    {
        try
        {
            // For example, "12.5" becomes "12.50". Input that cannot be parsed, such as that empty
            // string, is returned unchanged.
            return decimal.Parse(g1).ToString("F2");
        }
        catch
        { return g1; }
    }
}
