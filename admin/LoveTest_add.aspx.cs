/*
 * Admin page that reads the "type" query value to load, delete, update or insert rows of
 * sl_Love_test. On first load, "edit" fills four text boxes from the row named by "id", and "del"
 * removes each listed row plus rows in sl_Love_test_h and sl_Love_test_w whose u1 holds that id,
 * then redirects. The button handler turns the text boxes into an update or an insert. ToId,
 * ToIdList and ToNumber reduce query and form text to invariant numeric strings before they are
 * joined into SQL text.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_LoveTest_add : System.Web.UI.Page
{
    public my_basic my_b = new my_basic();
    private my_conn my_c = new my_conn();
    /// <summary>
    /// Stays "" when the query has no "type", so both handlers then take their default branch.
    /// </summary>
    private string type = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            
          
            // A missing "type" makes the indexer return null and ToString throw; the empty catch
            // leaves type as "".
            try
            {
                type = Request.QueryString["type"].ToString();
            }
            catch { }
            int i = 0;
            
            if (type == "edit")
            {
                //修改
                DataTable dt = my_c.GetTable("select * from sl_Love_test where id=" + ToId(Request.QueryString["id"]));
                // Rows[0] needs the row to exist; an unknown or unparsable id (ToId gives "0")
                // returns no rows and this index throws.
                this.TextBox1.Text = dt.Rows[0]["u1"].ToString();
                this.TextBox2.Text = dt.Rows[0]["u2"].ToString();
                this.TextBox3.Text = dt.Rows[0]["n_read"].ToString();
                this.TextBox4.Text = dt.Rows[0]["kechengbianhao"].ToString();
            }
            else if (type == "del")
            {
                //删除
                DataTable dt_del = my_c.GetTable("select id from sl_Love_test where id in (" + ToIdList(Request.QueryString["id"]) + ")");
                // Only ids the select found are deleted, so for "id=3,x,5" ToIdList gives "3,5"
                // and the "x" is dropped.
                for (i = 0; i < dt_del.Rows.Count; i++)
                {
                    my_c.genxin("delete from sl_Love_test where id="+dt_del.Rows[i]["id"].ToString());
                    // The child tables keep the parent id in u1 as text, so it is quoted here.
                    my_c.genxin("delete from sl_Love_test_h where u1='" + dt_del.Rows[i]["id"].ToString() + "'");
                    my_c.genxin("delete from sl_Love_test_w where u1='" + dt_del.Rows[i]["id"].ToString() + "'");
                }
                Response.Redirect("err.aspx?err=删除心理测评成功！&errurl=" + my_b.tihuan("LoveTest.aspx", "&", "fzw123") + "");
            }
            
        }
    }
    protected void Button1_Click1(object sender, EventArgs e)
    {
        string u1 = my_b.c_string(TextBox1.Text);
        string u2 = my_b.c_string(TextBox2.Text);
        string n_read = ToNumber(my_b.c_string(TextBox3.Text));
        // u3 is written as an empty string by both the update and the insert.
        string u3 = "";
        string kechengbianhao = ToNumber(my_b.c_string(TextBox4.Text));

        try
        {
            type = Request.QueryString["type"].ToString();
        }
        catch { }
        if (type == "edit")
        {
            //修改
            my_c.genxin("update sl_Love_test set u1='" + u1 + "',u2='" + u2 + "',u3='" + u3 + "',n_read="+n_read+",kechengbianhao="+kechengbianhao+" where id=" + ToId(Request.QueryString["id"]));
            
            Response.Redirect("err.aspx?err=修改心理测评成功！&errurl=" + my_b.tihuan("LoveTest.aspx", "&", "fzw123") + "");
        }
        else
        {

            my_c.genxin("insert into sl_Love_test (u1,u2,u3,n_read,kechengbianhao) values('" + u1 + "','" + u2 + "','"+u3 + "'," + n_read + "," + kechengbianhao + ")");
            Response.Redirect("err.aspx?err=添加心理测评成功！&errurl=" + my_b.tihuan("LoveTest.aspx", "&", "fzw123") + "");
        }
       

    }

    /// <summary>
    /// Returns canonical integer text, e.g. " 042 " becomes "42"; null or unparsable input becomes
    /// "0".
    /// </summary>
    private static string ToId(string value)
    {
        int id;
        if (value != null && int.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
        return "0";
    }

    private static string ToIdList(string value)
    {
        List<string> ids = new List<string>();
        if (value != null)
        {
            foreach (string part in value.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                {
                    ids.Add(id.ToString(CultureInfo.InvariantCulture));
                }
            }
        }
        // An empty list falls back to "0" so the IN clause still has one value.
        return ids.Count > 0 ? string.Join(",", ids.ToArray()) : "0";
    }

    private static string ToNumber(string value)
    {
        decimal number;
        // NumberStyles.Number accepts group separators and keeps the decimal's scale, so
        // "1,500.50" becomes "1500.50"; unparsable text becomes "0".
        if (value != null && decimal.TryParse(value.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out number))
        {
            return number.ToString(CultureInfo.InvariantCulture);
        }
        return "0";
    }
}
