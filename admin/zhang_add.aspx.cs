/*
 * Runs an admin page that adds, edits or deletes rows of the sl_zhang table for the course number
 * given in the query string. On first load, the query value "type" picks the path. For edit,
 * Panel1 is filled from the row with the given id; for del, each matching row is deleted and the
 * page redirects to err.aspx with a link back to zhang.aspx. Button1 builds SQL from Panel1
 * through my_b.insertform and runs it with my_c.genxin. Every query id passes through safe_ids
 * before it reaches SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;

public partial class admin_zhang_add : System.Web.UI.Page
{
    public my_basic my_b = new my_basic();
    my_conn my_c = new my_conn();
    string type = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request, so a Button1 postback never repeats an edit fill or a
        // delete.
        if (!Page.IsPostBack)
        {
            kechengbianhao.Text=Request.QueryString["kechengbianhao"].ToString();

            // A missing "type" throws at ToString, and the empty catch leaves type as "", so the
            // page acts as an add form.
            try
            {
                //判断编辑还是新增
                type = Request.QueryString["type"].ToString();
            }
            catch { }

            int ii = 0;
            if (type == "edit") //编辑
            {
                DataTable DT = my_c.GetTable("select * from sl_zhang where id=" + safe_ids(Request.QueryString["id"].ToString()));
                my_b.setform(DT, Panel1);
            }
            else if (type == "del") //删除
            {
                DataTable DT = my_c.GetTable("select * from sl_zhang where id in (" + safe_ids(Request.QueryString["id"].ToString()) + ")");
                for (ii = 0; ii < DT.Rows.Count; ii++)
                {
                    my_c.genxin("delete from sl_zhang where id=" + safe_ids(DT.Rows[ii]["id"].ToString()) + "");
                }
                Response.Redirect("err.aspx?err=删除章成功！&errurl=" + my_b.tihuan("zhang.aspx?kechengbianhao=" + Request.QueryString["kechengbianhao"].ToString() + "", "&", "fzw123") + "");
            }
        }

    }
    protected void Button1_Click1(object sender, EventArgs e)
    {
        // Read again because each postback gets a new page instance, so the value set in Page_Load
        // is gone.
        try
        {
            //判断编辑还是新增
            type = Request.QueryString["type"].ToString();
        }
        catch { }

        string sql="";
        if (type == "edit") //编辑
        {
            sql = my_b.insertform("edit", "sl_zhang", "where id=" + safe_ids(Request.QueryString["id"].ToString()) + "", Panel1);
            my_c.genxin(sql);
            Response.Redirect("err.aspx?err=修改章成功！&errurl=" + my_b.tihuan("zhang.aspx?kechengbianhao=" + Request.QueryString["kechengbianhao"].ToString() + "", "&", "fzw123") + "");
        }
        else //新增
        {
            // Any type other than "edit", including a missing one, inserts a new row.
            sql = my_b.insertform("add", "sl_zhang", "", Panel1);
            my_c.genxin(sql);
            Response.Redirect("err.aspx?err=添加章成功！&errurl=" + my_b.tihuan("zhang.aspx?kechengbianhao=" + Request.QueryString["kechengbianhao"].ToString() + "", "&", "fzw123") + "");
        }
    }

    // Keeps only the numeric ids of a comma-separated list.
    private string safe_ids(string ids)
    {
        List<string> list = new List<string>();
        foreach (string part in ids.Split(','))
        {
            long n;
            // Parts that don't parse are dropped, and parsed ones are rewritten, so " 3,x,007"
            // becomes "3,7".
            if (long.TryParse(part.Trim(), out n))
            {
                list.Add(n.ToString());
            }
        }
        return string.Join(",", list);
    }
}
