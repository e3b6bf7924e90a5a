using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_jie_add : System.Web.UI.Page
{
    public my_basic my_b = new my_basic();
    my_conn my_c = new my_conn();
    string type = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        // The query string is read only on first load; on postback the data-bound list and the
        // filled form keep their posted values, and Button1_Click1 does the saving.
        if (!Page.IsPostBack)
        {
           
            // The page needs kechengbianhao in the query string, because ToString on a missing
            // value throws.
            kechengbianhao.Text = Request.QueryString["kechengbianhao"].ToString();
            // ToNumber reduces the parameter to a plain integer, so "12 " gives "12" and "abc"
            // gives "0", which lists no chapters.
            zhangbianhao.DataSource = my_c.GetTable("select zhangming,id from sl_zhang where kechengbianhao ="+ToNumber(Request.QueryString["kechengbianhao"].ToString())+"");
            zhangbianhao.DataTextField = "zhangming";
            zhangbianhao.DataValueField = "id";
            zhangbianhao.DataBind();
            // The prompt item is inserted after DataBind so that binding doesn't clear it, and its
            // value "0" marks that no chapter was chosen.
            zhangbianhao.Items.Insert(0,"请选择章");
            zhangbianhao.Items[0].Value = "0";
            // If there is no type parameter, the exception is swallowed and type stays "", so the
            // page acts as an add form.
            try
            {
                type = Request.QueryString["type"].ToString();
            }
            catch
            {
            }
            int i = 0;
            if (type == "edit")
            {
                string str = "select * from sl_zhangjie where id=" + ToNumber(Request.QueryString["id"].ToString());
                DataTable dt = my_c.GetTable(str);
                my_b.setform(dt, Panel1);

            }
            else if (type == "del")
            {
                // ToNumberList keeps only the ids that parse, so "3,x, 7" becomes "3,7".
                string str = "select id,shipindizhi from sl_zhangjie where id in (" + ToNumberList(Request.QueryString["id"].ToString()) + ")";
                DataTable dt = my_c.GetTable(str);
                // Each row's shipindizhi goes to del_pic before that row is deleted by its own id.
                for (i=0 ; i < dt.Rows.Count; i++)
                {
                    my_b.del_pic(dt.Rows[i]["shipindizhi"].ToString());
                    my_c.genxin("delete from sl_zhangjie where id=" + ToNumber(dt.Rows[i]["id"].ToString()) + "");
                }
                Response.Redirect("err.aspx?err=删除节成功！&errurl=" + my_b.tihuan("jie.aspx?kechengbianhao=" + ToNumber(Request.QueryString["kechengbianhao"].ToString())+"", "&", "fzw123") + "");
            }
        }
    }
    protected void Button1_Click1(object sender, EventArgs e)
    {
        try
        {
            type = Request.QueryString["type"].ToString();
        }
        catch
        {
        }
        // Edit updates the row named by the query-string id, and any other type inserts a new row
        // built from Panel1.
        if (type == "edit")
        {
            string str = my_b.insertform("edit", "sl_zhangjie", "where id=" + ToNumber(Request.QueryString["id"].ToString())+"", Panel1);
            my_c.genxin(str);
            Response.Redirect("err.aspx?err=修改节成功！&errurl=" + my_b.tihuan("jie.aspx?kechengbianhao=" + ToNumber(Request.QueryString["kechengbianhao"].ToString())+"", "&", "fzw123") + "");
        }
        else
        {
            string str = my_b.insertform("add", "sl_zhangjie", "", Panel1);
            my_c.genxin(str);
            Response.Redirect("err.aspx?err=添加节成功！&errurl=" + my_b.tihuan("jie.aspx?kechengbianhao=" + ToNumber(Request.QueryString["kechengbianhao"].ToString())+"", "&", "fzw123") + "");
        }

    }
    /// <summary>
    /// Returns the trimmed value as a long, or "0" when it is null, empty, not numeric or out of
    /// range.
    /// </summary>
    private string ToNumber(string value)
    {
        long n;
        if (long.TryParse((value ?? "").Trim(), out n))
        {
            return n.ToString();
        }
        return "0";
    }
    private string ToNumberList(string value)
    {
        string result = "";
        foreach (string part in (value ?? "").Split(','))
        {
            long n;
            if (long.TryParse(part.Trim(), out n))
            {
                result += (result == "" ? "" : ",") + n.ToString();
            }
        }
        // If nothing parses, "0" keeps the IN list from being empty.
        if (result == "")
        {
            result = "0";
        }
        return result;
    }
}
