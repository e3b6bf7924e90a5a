/*
 * Checks whether a user's user_no still matches the latest login row recorded for that user name
 * and answers in plain text "ok" or "err". On a mismatch it writes a new row to sl_system, passes
 * three cookie names to my_b.admin_o_cookie and ends the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

public partial class set_user : System.Web.UI.Page
{
    my_basic my_b = new my_basic();
    my_conn my_c = new my_conn();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            string yonghuming = Request.QueryString["yonghuming"].ToString();
            string user_no = Request.QueryString["user_no"].ToString();
            // Takes the newest matching row (highest id), whose u3 is compared below with the
            // caller's user_no.
            DataTable dt = my_c.GetTable("select top 1 * from sl_system where u1='" + sql_str(yonghuming) + "' and u4='会员登陆' order by id desc");
            if (dt.Rows.Count > 0)
            {
                // With no matching row at all, nothing is compared and the page still answers
                // "ok".
                if (dt.Rows[0]["u3"].ToString() != user_no)
                {
                    // The new row keeps the user name in u1, a message with the requested URL in
                    // u2 and the client address in u3.
                    my_c.genxin("insert into sl_system (u1,u2,u3,u4) values('" + sql_str(yonghuming) + "','此用户名（" + sql_str(yonghuming) + "）在其它地方登陆!操作页面" + sql_str(Request.Url.ToString()) + "','" + sql_str(Request.UserHostAddress.ToString()) + "','会员退出')");
                    my_b.admin_o_cookie("user_name");
                    my_b.admin_o_cookie("user_pwd");
                    my_b.admin_o_cookie("user_no");
                    Response.Write("err");
                    // Response.End stops the page here, so "ok" is not written after "err".
                    Response.End();
                }

            }
            Response.Write("ok");            
        }
    }

    /// <summary>
    /// Doubles single quotes so a value stays inside its quoted SQL literal, e.g. a'b becomes a''b;
    /// null passes through unchanged.
    /// </summary>
    private static string sql_str(string value)
    {
        return value == null ? value : value.Replace("'", "''");
    }
}
