/*
 * Admin page that edits, deletes or adds rows of sl_Love_test_h, chosen by the "type" query value.
 * On first load, "edit" fills both text boxes from the row with the query id, and "del" removes
 * every id in a comma-separated list. The button then updates that row or inserts a new one, and
 * each action redirects to err.aspx with a message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;

public partial class admin_LoveTest_h_add : System.Web.UI.Page
{
    public my_basic my_b = new my_basic();
    my_conn my_c = new my_conn();
    /// <summary>
    /// Stays "" when the query has no "type", because the catch swallows the error, so adding is
    /// the default.
    /// </summary>
    string type = "";    

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            try
            {
                type = Request.QueryString["type"].ToString();
            }
            catch
            { }

            if (type == "edit")
            {
                
                DataTable dt = my_c.GetTable("select * from sl_Love_test_h where id=" + int.Parse(Request.QueryString["id"].ToString()));
                TextBox1.Text = dt.Rows[0]["u2"].ToString();
                TextBox2.Text = dt.Rows[0]["u3"].ToString();
            }
            else if (type == "del")
            {
                // Each id is parsed as an int, so "3, 5" becomes "3,5". A non-number throws before
                // anything is deleted.
                my_c.genxin("delete from sl_Love_test_h where id in (" + string.Join(",", Array.ConvertAll(Request.QueryString["id"].ToString().Split(','), x => int.Parse(x.Trim()).ToString())) + ")");
                Response.Redirect("err.aspx?err=删除爱情测试答案成功！&errurl=" + my_b.tihuan(Request.UrlReferrer.ToString(), "&", "fzw123"));
            }

            
        }
    }
    protected void Button1_Click1(object sender, EventArgs e)
    {
        // In edit mode this is the row's own id. Otherwise it is stored in u1 and used directly in
        // the return link.
        string p1 = int.Parse(Request.QueryString["id"].ToString()).ToString();
        string p2 = my_b.c_string(TextBox1.Text);
        string p3 = my_b.c_string(TextBox2.Text);


        try
        {
            type = Request.QueryString["type"].ToString();
        }
        catch
        { }

        if (type == "edit")
        {
            my_c.genxin("update sl_Love_test_h set u2='" + p2 + "',u3='" + p3 + "' where id=" + p1);
            // The return link's id is read back from the edited row's u1 column.
            Response.Redirect("err.aspx?err=修改爱情测试答案成功！&errurl=" + my_b.tihuan("LoveTest_h.aspx?id=" + my_b.get_value("u1", "sl_Love_test_h", "where id=" + p1) + "", "&", "fzw123"));
        }
        else
        {
            my_c.genxin("insert into sl_Love_test_h (u1,u2,u3) values('" + p1 + "','" + p2 + "','" + p3 + "')");
            Response.Redirect("err.aspx?err=添加爱情测试答案成功！&errurl=" + my_b.tihuan("LoveTest_h.aspx?id=" + p1 + "", "&", "fzw123"));
        }


    }
}
