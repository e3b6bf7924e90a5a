/*
 * Admin page that edits, deletes or adds rows of sl_Love_test_w, chosen by the "type" query value.
 * On first load, "edit" fills the form from the row with the given id, and "del" deletes the
 * listed ids and redirects to err.aspx. The button handler then updates that row for "edit", or
 * else inserts a new row whose u1 is the id query value. type is an instance field, so each
 * handler reads it again.
 */
using System;
using System.Data;




public partial class admin_LoveTest_w_add :  System.Web.UI.Page
{
    
    public my_basic my_b = new my_basic();
   
    my_conn my_c = new my_conn();
    

    string type = "";
    
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!Page.IsPostBack)
        {
            try
            {
                // A missing "type" makes ToString throw, and the catch leaves type empty, so no
                // branch runs.
                type = Request.QueryString["type"].ToString();
            }
            catch
            {
            }

            int i = 0;

            if (type == "edit")//修改
            {
                DataTable dt = new DataTable();
                // int.Parse throws on a missing or non-numeric id.
                dt = my_c.GetTable("select * from sl_Love_test_w where id=" + int.Parse(Request.QueryString["id"].ToString()));
                TextBox1.Text = dt.Rows[0]["u2"].ToString();
                for (i = 0; i < RadioButtonList1.Items.Count; i++)
                {
                    if (RadioButtonList1.Items[i].Value == dt.Rows[0]["daan"].ToString())
                    {
                        RadioButtonList1.Items[i].Selected = true;
                    }

                }
                TextBox6.Text = dt.Rows[0]["u3"].ToString();

            }
            else if (type == "del")//删除
            {
                string ids = Request.QueryString["id"].ToString();
                // Each comma-separated part must parse as an int, so "3,7" passes, but "3,x"
                // throws before the delete.
                foreach (string part in ids.Split(','))
                {
                    int.Parse(part);
                }
                my_c.genxin("delete from sl_Love_test_w where id in (" + ids + ")");
                Response.Redirect("err.aspx?err=删除爱情测试问题成功！&errurl=" + my_b.tihuan(Request.UrlReferrer.ToString(), "&", "fzw123") + "");
            }
        }

    }

    protected void Button1_Click1(object sender, EventArgs e)
    {
        // In edit mode id is the row's id; otherwise it becomes the new row's u1.
        string id = Request.QueryString["id"].ToString();
        string u2 = my_b.c_string(TextBox1.Text);
        string u3 = my_b.c_string(TextBox6.Text);
        string u4 = "";
        string daan = RadioButtonList1.SelectedValue.Replace("'", "''");
       
      
        try
        {
            type = Request.QueryString["type"].ToString();
        }
        catch
        {
        }

        if (type == "edit")//修改
        {
           
            my_c.genxin("update sl_Love_test_w set u2='" + u2 + "',u3='" + u3 + "',u4='" + u4 + "',daan='" + daan + "' where id=" + int.Parse(id) + "");
            // u1 is read from the edited row so the redirect returns to its list.
            Response.Redirect("err.aspx?err=修改测试问题成功！&errurl=" + my_b.tihuan("LoveTest_w.aspx?id=" + my_b.get_value("u1", "sl_Love_test_w", "where id=" + int.Parse(id)) + "" + "", "&", "fzw123") + "");

        }
        else
        {
            my_c.genxin("insert into sl_Love_test_w (u1,u2,u3,u4,daan) values('" + id.Replace("'", "''") + "','" + u2 + "','" + u3 + "','" + u4 + "','"+daan+"')");

            Response.Redirect("err.aspx?err=添加测试问题成功！&errurl=" + my_b.tihuan("LoveTest_w.aspx?id=" + id + "" + "", "&", "fzw123") + "");
        
        }

    }


}
