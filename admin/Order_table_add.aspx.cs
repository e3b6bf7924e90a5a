/*
 * Admin page for editing or deleting orders. On first load it fills the payment-method and status
 * drop-downs from sl_Parameter, then acts on the "type" query value. For "edit" it loads the order
 * into Panel1, shows its cart rows and sums, and prices shipping. For "del" it removes the orders
 * and their cart rows, then redirects. The buttons apply a coupon to the shown total or save
 * Panel1 back to sl_order.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class admin_Order_table_add : System.Web.UI.Page
{
    public my_basic my_b = new my_basic();
    my_conn my_c = new my_conn();
    /// <summary>
    /// zongjia and zshuliang are instance fields, so they restart at 0 on every request and only
    /// hold get_zj calls made during that request.
    /// </summary>
    public float zongjia = 0;        //订单总价
    string type = "";
    public float zshuliang = 0;
    string safe_str(string s)
    {
        // Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        // becomes O''Neil.
        return s.Replace("'", "''");
    }
    /// <summary>
    /// Keeps only the comma-separated parts that parse as integers and rejoins them with commas;
    /// "3, x,7" gives "3,7", and input with no numbers gives an empty string.
    /// </summary>
    string safe_ids(string ids)
    {
        ArrayList list = new ArrayList();
        foreach (string part in ids.Split(','))
        {
            int id;
            if (int.TryParse(part.Trim(), out id))
            {
                list.Add(id.ToString());
            }
        }
        return string.Join(",", (string[])list.ToArray(typeof(string)));
    }
    /// <summary>
    /// Returns the line total to two decimals and adds it to zongjia and the quantity to zshuliang;
    /// 2.5 × 4 returns "10.00" and adds 10 to zongjia.
    /// </summary>
    public string get_zj(float danjia, float shuliang)
    {
        float jg = danjia * shuliang;
        zongjia = zongjia + jg;
        zshuliang = zshuliang + shuliang;
        return jg.ToString("F2");
    }
    public string set_cart(string dingdanhao)
    {

        // With no matching cart rows SUM yields DBNull, whose text is empty.
        return my_c.GetTable("select sum(xiaoji) as s_count from sl_cart where  dingdanbianhao='" + safe_str(dingdanhao) + "'").Rows[0]["s_count"].ToString();
    }
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!this.Page.IsPostBack)
        {
            try
            {
                // A missing type parameter throws here and leaves type empty, so neither branch
                // below runs and only the drop-downs are bound.
                type = Request.QueryString["type"].ToString();//读取操作类型（修改或删除）
            }
            catch { }
            zhifufangshi.DataSource = my_c.GetTable("select u1 from sl_Parameter where classid=89");//绑定支付方式
            zhifufangshi.DataTextField = "u1";
            zhifufangshi.DataValueField = "u1";
            zhifufangshi.DataBind();

            zhuangtai.DataSource = my_c.GetTable("select u1 from sl_Parameter where classid=82");//绑定订单状态
            zhuangtai.DataTextField = "u1";
            zhuangtai.DataValueField = "u1";
            zhuangtai.DataBind();
            if (type == "edit")
            {
                // int.Parse throws on a non-numeric id, and Rows[0] needs the order to exist.
                DataTable dt = my_c.GetTable("select * from sl_order where id=" + int.Parse(Request.QueryString["id"].ToString()));//订单
                Literal5.Text = set_cart(dt.Rows[0]["dingdanhao"].ToString());//订单商品小计合计
                my_b.setform(dt, Panel1);
                Repeater1.DataSource = my_c.GetTable("select * from sl_cart where dingdanbianhao='" + safe_str(dt.Rows[0]["dingdanhao"].ToString()) + "'  and yonghuming='" + safe_str(dt.Rows[0]["yonghuming"].ToString()) + "' order by dtime desc");
                Repeater1.DataBind();
                // zongjia is read right after the repeater binds; below mianyunfei, yunfei is
                // added, so with zongjia 80, mianyunfei 99 and yunfei 10 the total shows 90.00.
                float yunfei = float.Parse(ConfigurationSettings.AppSettings["yunfei"].ToString());
                float jiage = 0;
                if (zongjia < float.Parse(ConfigurationSettings.AppSettings["mianyunfei"].ToString()))
                {
                    jiage = zongjia + yunfei;
                }
                else
                {
                    jiage = zongjia;
                }
                Literal4.Text = jiage.ToString("F2");
            }
            if (type == "del")
            {
                // Only integers from the id list reach the IN clause; each found row then deletes
                // its own order and the cart rows matching its order number and user.
                DataTable dt = my_c.GetTable("select * from sl_order where id in (" + safe_ids(Request.QueryString["id"].ToString()) + ")");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                   my_c.genxin("delete from sl_order where id in(" + dt.Rows[i]["id"].ToString() + ")");//删除订单
                    my_c.genxin("delete from sl_cart where dingdanbianhao='" + safe_str(dt.Rows[i]["dingdanhao"].ToString())+"' and yonghuming='"+safe_str(dt.Rows[i]["yonghuming"].ToString())+"'");
                }
                Response.Redirect("err.aspx?err=删除订单成功，正在跳转订单管理页面！&errurl=" + my_b.tihuan(Request.UrlReferrer.ToString(), "&", "fzw123") + "");
                
            }
        }
    }

    public void set_youhuiquan(string youhuiquan)// 应用优惠券，重新计算订单总价
    {
        DataTable dt = my_c.GetTable("select *  from sl_user_yhq where   bianhao='" + safe_str(youhuiquan) + "'");
        if (dt.Rows.Count > 0)//优惠劵有效
        {
            // The coupon's minimum is checked against the shipped total (Literal4), and the
            // discount comes off the goods total (Literal5, empty without cart rows); shipping is
            // added when the discounted price falls under mianyunfei.
            float youhuiquanpanding = float.Parse(Literal4.Text);
            float suoxuxiaofeijine = float.Parse(dt.Rows[0]["suoxuxiaofeijine"].ToString()); //优惠券所需消费金额
            if (suoxuxiaofeijine <= youhuiquanpanding)
            {
                float zhi = float.Parse(dt.Rows[0]["mianzhi"].ToString());
                // Example: Literal4 120, minimum 100, mianzhi 20, Literal5 110 gives 90; under
                // mianyunfei 99 with yunfei 10 it shows 100.00.
                float jiage = Literal5.Text == "" ? 0 : float.Parse(Literal5.Text);
                jiage = jiage - zhi;
                float yunfei = float.Parse(ConfigurationSettings.AppSettings["yunfei"].ToString());
                if (jiage < float.Parse(ConfigurationSettings.AppSettings["mianyunfei"].ToString()))
                {
                    jiage = jiage + yunfei;
                }
                Literal4.Text = jiage.ToString("F2");
            }
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        set_youhuiquan(TextBox1.Text);
    }
    protected void Button1_Click1(object sender, EventArgs e)
    {

            // Builds an "edit" statement from Panel1's fields with a WHERE on the query id, runs
            // it through genxin, then redirects to err.aspx pointing back to Order_table.aspx.
            string sql = my_b.insertform("edit", "sl_order", "where id=" + int.Parse(Request.QueryString["id"].ToString()) + "",Panel1);
            my_c.genxin(sql);
            Response.Redirect("err.aspx?err=修改订单成功，正在跳转订单管理页面！&errurl=" + my_b.tihuan("Order_table.aspx", "&", "fzw123") + "");
    }
}
