/*
 * Answers a request for one lesson item, picked by the query-string id, with a pipe-delimited text
 * reply. The reply is a player type and video address, a login prompt, or a buy link. It loads the
 * sl_zhangjie row, then its sl_zhang row. Items whose jiage is not above zero get the player reply
 * at once. Priced items need a user name and a paid order, found through sl_cart first for the
 * chapter, then for the whole course. All of this runs only on the first load, not on postback.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class bofang : System.Web.UI.Page
{
    private my_basic my_b = new my_basic();
    private my_conn my_c = new my_conn();
    /// <summary>
    /// Filled by Page_Load with the matching sl_zhangjie row; stays empty when id is blank.
    /// </summary>
    public DataTable sl_zhangjie = new DataTable();
    public DataTable sl_zhang = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {   
            // Reply sent when access is granted: "bofang|" plus shipindizhi when bofangqi is "系统",
            // otherwise "mediaplayer|" plus shipindizhi.
            string msg = "";
            string yonghuming = "";
            // Any exception while reading the cookie is swallowed, leaving yonghuming empty, which
            // counts as not logged in for priced items.
            try
            {
                yonghuming = my_b.k_cookie("user_name");
            }
            catch
            {
            }
            string strid = my_b.c_string(Request.QueryString["id"].ToString());
            // When c_string yields an empty string, the page writes nothing.
            if (strid!="")
            {
                sl_zhangjie = my_c.GetTable("select * from sl_zhangjie where id=" + strid + "");
                if (sl_zhangjie.Rows.Count > 0)
                {
                    if (sl_zhangjie.Rows[0]["bofangqi"].ToString() == "系统")
                    {
                        msg = "bofang|" + sl_zhangjie.Rows[0]["shipindizhi"].ToString();
                    }
                    else
                    {
                        msg = "mediaplayer|" + sl_zhangjie.Rows[0]["shipindizhi"].ToString();
                    }
                    sl_zhang = my_c.GetTable("select * from sl_zhang where id=" + sl_zhangjie.Rows[0]["zhangbianhao"].ToString() + "");
                    // With no sl_zhang row for the item's zhangbianhao, nothing is written, even
                    // for a free item.
                    if (sl_zhang.Rows.Count > 0)
                    {
                        // Response.End stops the page here, so a priced item with no user name
                        // gets only "login|请登陆".
                        if ((float.Parse(sl_zhangjie.Rows[0]["jiage"].ToString()) > 0) && yonghuming=="")
                        {
                            Response.Write("login|请登陆");
                            Response.End();
                        }
                        if (float.Parse(sl_zhangjie.Rows[0]["jiage"].ToString()) > 0)
                        {
                            DataTable sl_cart = new DataTable();
                            // Newest unexpired cart entry with an order number for this user and
                            // chapter; jieshushijian is compared with the current time rendered as
                            // text.
                            sl_cart = my_c.GetTable("select top 1  id,dingdanbianhao from sl_cart where yonghuming='" + yonghuming.Replace("'", "''") + "' and dingdanbianhao <> '' and zhangbianhao=" + sl_zhangjie.Rows[0]["zhangbianhao"].ToString() + " and jieshushijian >='" + System.DateTime.Now.ToString() + "' order by id desc");
                            if (sl_cart.Rows.Count > 0)
                            {
                                // Access needs the order linked to that cart entry to have
                                // zhuangtai '已付款'; otherwise the reply is the course cart link.
                                if (my_c.GetTable("select * from sl_order where dingdanhao='" + sl_cart.Rows[0]["dingdanbianhao"].ToString().Replace("'", "''") + "' and zhuangtai='已付款'").Rows.Count > 0)//已经有订单
                                {
                                    Response.Write(msg);
                                }
                                else
                                {
                                    Response.Write("buy|/single.aspx?m=cart&kechengbianhao=" + sl_zhangjie.Rows[0]["kechengbianhao"].ToString() + "");
                                }
                            }
                            else
                            {
                                // Fallback for a course-wide purchase, stored as a cart entry with
                                // zhangbianhao=0 and this kechengbianhao.
                                sl_cart = my_c.GetTable("select top 1 id,dingdanbianhao from sl_cart where yonghuming='" + yonghuming.Replace("'", "''") + "' and dingdanbianhao <> '' and kechengbianhao=" + sl_zhangjie.Rows[0]["kechengbianhao"].ToString() + " and jieshushijian >='" + System.DateTime.Now.ToString() + "' and zhangbianhao=0 order by id desc");
                                if (sl_cart.Rows.Count > 0)
                                {
                                    if (my_c.GetTable("select * from sl_order where dingdanhao='" + sl_cart.Rows[0]["dingdanbianhao"].ToString().Replace("'", "''") + "' and zhuangtai='已付款'").Rows.Count > 0)//已经有订单
                                    {
                                        Response.Write(msg);
                                    }
                                    else
                                    {
                                        Response.Write("buy|/single.aspx?m=cart&kechengbianhao=" + sl_zhangjie.Rows[0]["kechengbianhao"].ToString() + "");
                                    }
                                }
                                else
                                {
                                    // No cart entry for either the chapter or the course also
                                    // yields the buy link.
                                    Response.Write("buy|/single.aspx?m=cart&kechengbianhao=" + sl_zhangjie.Rows[0]["kechengbianhao"].ToString() + "");
                                }
                            }

                        }
                        else
                        {
                            // A jiage of zero or less plays without any login or order check.
                            Response.Write(msg);
                        }
                    }
                }
            }
        }
    }
}
