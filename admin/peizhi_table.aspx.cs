using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_peizhi_table : System.Web.UI.Page
{
    public my_basic my_b = new my_basic();
    private my_conn my_c = new my_conn();
    public string classid = "0";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            string where = "";
            string page = "1";
            string key = "";
            // Each read calls ToString on the query value, so a missing parameter throws, is
            // swallowed, and the default above is kept.
            try
            {
                page = Request.QueryString["page"].ToString();
            }
            catch
            {
            }
            try
            {
                key = Request.QueryString["key"].ToString();
            }
            catch
            {
            }
            try
            {
                classid = Request.QueryString["classid"].ToString();
            }
            catch
            {
            }
            int classidValue;
            // Reparsing keeps only integer text for the SQL below: "007" becomes "7", while "5abc"
            // or an absent value becomes "0".
            if (!int.TryParse(classid, out classidValue))
            {
                classid = "0";
            }
            else
            {
                classid = classidValue.ToString();
            }
            if (classid != "0")
            {
                // When no row lists this classid as its parent, the user is sent to the edit page
                // for that id instead of an empty list.
                if (my_b.get_count("sl_peizhi", "where classid=" + classid + "") == 0)
                {
                    Response.Redirect("peizhi_table_add.aspx?type=edit&id=" + classid + "");
                }
            }
            // Doubling single quotes lets the key sit inside the SQL LIKE literal, and the filter
            // stays limited to the current classid.
            if (key != "")
            {
                where = "u1 like '%" + key.Replace("'", "''") + "%' and classid=" + classid + "";
            }
            else
            {
                where = "classid=" + classid + "";
            }
            // The pager links keep classid and the search key.
            my_b.page_list("sl_peizhi", where, "*", "order by id desc", 40, int.Parse(page), Repeater1, "peizhi_table.aspx?classid=" + classid + "&key=" + HttpUtility.UrlEncode(key) + "&page=$page$", Literal1);

        }
    }
    protected void Button1_Click1(object sender, EventArgs e)
    {
        // Posting back rebuilds the list URL with the typed key and no page parameter, so the
        // search restarts on page 1.
        Response.Redirect("peizhi_table.aspx?classid=" + HttpUtility.UrlEncode(Request.QueryString["classid"]) + "&key=" + HttpUtility.UrlEncode(TextBox1.Text) + "");
    }
    public string getstring(string g1)
    {
        // "0" is shown as the top-level label; non-numeric input gives an empty string, and any
        // other id shows that row's u1 value.
        if (g1 == "0")
        {
            return "顶级";
        }
        else
        {
            int id;
            if (!int.TryParse(g1, out id))
            {
                return "";
            }
            return my_c.GetTable("select u1 from sl_peizhi where id=" + id.ToString()).Rows[0]["u1"].ToString();
        }
    }

}
