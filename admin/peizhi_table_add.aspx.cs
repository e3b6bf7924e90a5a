/*
 * Adds, edits and deletes rows of the sl_peizhi table, where rows with classid 0 act as top-level
 * types and other rows point to their parent through classid. On the first load, the page fills
 * the parent dropdown with the top-level rows and fills two radio lists from sl_Parameter. It then
 * branches on the "type" query value: edit fills the controls from one row, del removes rows and
 * their children and redirects, and anything else prepares an empty form. Button1_Click1 reads the
 * controls back and runs an update or an insert. Panel1 or Panel2 is shown depending on whether
 * the chosen classid is 0.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class admin_peizhi_table_add : System.Web.UI.Page
{
    my_basic my_b = new my_basic();
    my_conn my_c = new my_conn();
    string type = "";
    DataTable dt = new DataTable();
    /// <summary>
    /// Splits a comma list and round-trips each part through int.Parse, so " 3, 7" becomes "3,7";
    /// an empty or non-numeric part throws instead of reaching the IN clause.
    /// </summary>
    string id_list(string s)
    {
        string[] parts = s.Split(',');
        for (int k = 0; k < parts.Length; k++)
        {
            parts[k] = int.Parse(parts[k].Trim()).ToString();
        }
        return string.Join(",", parts);
    }
    protected void Page_Load(object sender, EventArgs e)
    { if (Page.IsPostBack == false)
    {
        int i = 0;
        DropDownList1.DataSource = my_c.GetTable("select u1,id from sl_peizhi where classid =0");
        DropDownList1.DataTextField = "u1";
        DropDownList1.DataValueField = "id";
        DropDownList1.DataBind();
        // The placeholder's value "0" matches the classid of top-level rows, so leaving it
        // selected means the row has no parent.
        DropDownList1.Items.Insert(0, "请选择类型");
        DropDownList1.Items[0].Value = "0";

        RadioButtonList1.DataSource = my_c.GetTable("select u1 from sl_Parameter where classid=2");
        RadioButtonList1.DataTextField="u1";
        RadioButtonList1.DataValueField="u1";
        RadioButtonList1.DataBind();

        RadioButtonList2.DataSource = my_c.GetTable("select u1 from sl_Parameter where classid=155");
        RadioButtonList2.DataTextField="u1";
        RadioButtonList2.DataValueField="u1";
        RadioButtonList2.DataBind();
        // A missing "type" parameter makes ToString throw on null, and the catch leaves type as
        // "", which selects the add branch below.
        try
        {
            type = Request.QueryString["type"].ToString();
        }
        catch { }
        if (type == "edit")
        {
            // A missing or non-numeric id throws in int.Parse, and an id with no row throws at
            // Rows[0].
            dt = my_c.GetTable("select * from sl_peizhi where id=" + int.Parse(Request.QueryString["id"].ToString()).ToString());
            TextBox1.Text = dt.Rows[0]["u1"].ToString();
            for (i = 0; i < DropDownList1.Items.Count; i++)
            {
                if (DropDownList1.Items[i].Value == dt.Rows[0]["classid"].ToString())
                {
                    DropDownList1.Items[i].Selected = true;
                }
            }

            for (i = 0; i < RadioButtonList1.Items.Count; i++)
            {
                if (RadioButtonList1.Items[i].Value == dt.Rows[0]["u2"].ToString())
                {
                    RadioButtonList1.Items[i].Selected = true;
                }
            }

            for (i = 0; i < RadioButtonList2.Items.Count; i++)
            {
                if (RadioButtonList2.Items[i].Value == dt.Rows[0]["leixing"].ToString())
                {
                    RadioButtonList2.Items[i].Selected = true;
                }
            }
            TextBox2.Text = dt.Rows[0]["u3"].ToString();
            // The same classid test as in DropDownList1_SelectedIndexChanged: a top-level row
            // shows Panel1, and a child row shows Panel2.
            if (dt.Rows[0]["classid"].ToString() == "0")
            {
                Panel1.Visible = true;
                Panel2.Visible = false;
            }
            else
            {
                Panel2.Visible = true;
                Panel1.Visible = false;
            }


        }//判断修改语句结束
        else if (type == "del")
        {
            // Each matched row is deleted together with the rows whose classid equals its id,
            // which covers only one level of children.
            DataTable mm = my_c.GetTable("select * from sl_peizhi where id in(" + id_list(Request.QueryString["id"].ToString()) + ")");
            for (i = 0; i < mm.Rows.Count; i++)
            {
                my_c.genxin("delete from sl_peizhi where id ="+mm.Rows[i]["id"].ToString()+" ");
                my_c.genxin("delete from sl_peizhi where classid=" + mm.Rows[i]["id"].ToString() + "");                
            }

            Response.Redirect("err.aspx?err=删除类型成功！马上跳转到类型页面！&errurl=" + my_b.tihuan("peizhi_table.aspx", "&", "fzw123"));
        }
        else
        {
            // New rows default to the "文本框" item when the list contains it.
            for (i = 0; i < RadioButtonList1.Items.Count; i++)
            {
                if (RadioButtonList1.Items[i].Value == "文本框")
                {
                    RadioButtonList1.Items[i].Selected = true;
                }
            }

            // A missing classid falls back to "0". An explicit empty value skips the selection
            // loop and, since it is not "0", shows Panel2.
            string classid = Request.QueryString["classid"] ?? "0";
            if (classid != "")
            {
                for (i = 0; i < DropDownList1.Items.Count; i++)
                {
                    if (DropDownList1.Items[i].Value == classid)
                    {
                        DropDownList1.Items[i].Selected = true;
                    
                    }
                }
            }

            if (classid == "0")
            {
                Panel1.Visible = true;
                Panel2.Visible = false;
            }
            else
            {
                Panel2.Visible = true;
                Panel1.Visible = false;
            }

            
            
        }
    
    
    }
    
    
    }
    protected void Button1_Click1(object sender, EventArgs e)
    {
        string u1 = my_b.c_string(TextBox1.Text);
        // The int.Parse round-trip keeps classid numeric, which lets the insert below place it
        // unquoted.
        string classid = int.Parse(DropDownList1.SelectedItem.Value).ToString();//父类型编号
        string u2 = "";
        // SelectedItem is null when nothing is chosen, so the catch leaves u2 empty; leixing is
        // handled the same way below.
        try
        {
            u2 = my_b.c_string(RadioButtonList1.SelectedItem.Value);
        }
        catch { }
        string px = my_b.c_string(TextBox2.Text);        
        string leixing = "";
        try
        {
            leixing = my_b.c_string(RadioButtonList2.SelectedItem.Value);
        }
        catch { }

        // Page fields are not kept across postbacks, so type must be read from the query string
        // again here.
        try
        {
            type = Request.QueryString["type"].ToString();
        }
        catch { }
        // Top-level rows always store an empty u2, whatever radio item was chosen.
        if (classid == "0")
        {
            u2 = "";
        }

        if (type == "edit")
        {
            my_c.genxin("update sl_peizhi set  u1='" + u1 + "',classid='" + classid + "',u2='"+u2+"',u3='"+px+"',leixing='"+leixing+"' where id=" + int.Parse(Request.QueryString["id"].ToString()).ToString() + "");
            Response.Redirect("err.aspx?err=修改类型成功！马上跳转到类型页面！&errurl=" + my_b.tihuan("peizhi_table.aspx?classid=" + classid + "", "&", "fzw123"));

        }
        else
        {
            my_c.genxin("insert into sl_peizhi(u1,classid,u2,u3,leixing) values('" + u1 + "'," + classid + ",'"+u2+"','"+px+"','"+leixing+"')");
            // The redirect returns to this page with the same classid, so the next addition starts
            // with that parent preselected.
            Response.Redirect("err.aspx?err=增加类型成功！马上跳转到类型增加页！&errurl=" + my_b.tihuan("peizhi_table_add.aspx?classid=" + classid + "", "&", "fzw123"));

        }
    }
    /// <summary>
    /// Repeats the panel switch from Page_Load whenever the parent selection changes, so the
    /// visible panel always matches the dropdown.
    /// </summary>
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        int classid = int.Parse(DropDownList1.SelectedItem.Value);
        if (classid == 0)
        {
            Panel1.Visible = true;
            Panel2.Visible = false;
        }
        else
        {
            Panel2.Visible = true;
            Panel1.Visible = false;
        }
    }
}
