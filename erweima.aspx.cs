/*
 * Serves a page that, when the query string has type=add, lets the user named in the user_name
 * cookie claim the coupon whose number is given in youhuiquanbianhao. Coupon lookups and claim
 * rows go through my_c, using SQL built from values that sql_text escapes. Each claim outcome
 * redirects to /err.aspx with a message and a return address passed through my_b.tihuan. When no
 * redirect happens, the page writes the erweima.html template of the configured theme.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using System.Data;
public class erweima : System.Web.UI.Page, IRequiresSessionState
{
    my_basic my_b = new my_basic();
    my_conn my_c = new my_conn();
    my_html my_h = new my_html();
    string type = "";
    DataTable dt = new DataTable();
    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
    /// O'Neil becomes O''Neil; null comes back as null.
    /// </summary>
    string sql_text(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }
    protected void Page_Load(object sender, System.EventArgs e)
    {
        
        if (!this.Page.IsPostBack)
		{
			string a = "";
			try
			{
				// If the type parameter is missing this throws, and the empty catch leaves a as an
				// empty string, so only the template is rendered.
				a = base.Request.QueryString["type"].ToString();
			}
			catch
			{
			}
			if (a == "add")
			{
				DataTable table = this.my_c.GetTable("select * from sl_youhuiquan where youhuiquanbianhao='" + this.sql_text(base.Request.QueryString["youhuiquanbianhao"].ToString()) + "'");
				if (table.Rows.Count == 0)
				{
					// Response.Redirect ends the response by default, so Rows[0] below is not read
					// when no coupon row was found.
					base.Response.Redirect("/err.aspx?err=此优惠券不存在！&errurl=" + this.my_b.tihuan("/", "&", "fzw123") + "");
				}
				// Coupons of the two general kinds can be claimed once per user, while any other
				// kind can be held by only one user in total.
				if (table.Rows[0]["leixing"].ToString() == "通用" || table.Rows[0]["leixing"].ToString() == "通用多次")
				{
					if (this.my_c.GetTable("select * from sl_user_yhq where youhuiquanbianhao='" + this.sql_text(base.Request.QueryString["youhuiquanbianhao"].ToString()) + "'  and yonghuming='" + this.sql_text(this.my_b.k_cookie("user_name")) + "' ").Rows.Count == 0)
					{
						// The claim row copies the coupon's expiry into youxiaoqi and starts in
						// the unused state.
						this.my_c.genxin(string.Concat(new string[]
						{
							"insert into sl_user_yhq (youhuiquanbianhao,yonghuming,youxiaoqi,zhuangtai) values('",
							this.sql_text(table.Rows[0]["youhuiquanbianhao"].ToString()),
							"','",
							this.sql_text(this.my_b.k_cookie("user_name")),
							"','",
							this.sql_text(table.Rows[0]["youxiaoqi"].ToString()),
							"','未使用')"
						}));
						base.Response.Redirect("/err.aspx?err=获取优惠券成功！&errurl=" + this.my_b.tihuan("/single.aspx?m=user_yhq&zhuangtai=未使用", "&", "fzw123") + "");
					}
					else
					{
						base.Response.Redirect("/err.aspx?err=此优惠券您已申请！&errurl=" + this.my_b.tihuan("/", "&", "fzw123") + "");
					}
				}
				else if (this.my_c.GetTable("select * from sl_user_yhq where youhuiquanbianhao='" + this.sql_text(base.Request.QueryString["youhuiquanbianhao"].ToString()) + "'").Rows.Count > 0)
				{
					// For single-holder coupons, any existing claim row, whether this user's or
					// another's, blocks a new claim.
					base.Response.Redirect("/err.aspx?err=此优惠券已有人申请！&errurl=" + this.my_b.tihuan("/single.aspx?m=user_yhq&zhuangtai=未使用", "&", "fzw123") + "");
				}
				else if (this.my_c.GetTable("select * from sl_user_yhq where youhuiquanbianhao='" + this.sql_text(base.Request.QueryString["youhuiquanbianhao"].ToString()) + "' and yonghuming='" + this.sql_text(this.my_b.k_cookie("user_name")) + "'").Rows.Count == 0)
				{
					this.my_c.genxin(string.Concat(new string[]
					{
						"insert into sl_user_yhq (youhuiquanbianhao,yonghuming,youxiaoqi,zhuangtai) values('",
						this.sql_text(table.Rows[0]["youhuiquanbianhao"].ToString()),
						"','",
						this.sql_text(this.my_b.k_cookie("user_name")),
						"','",
						this.sql_text(table.Rows[0]["youxiaoqi"].ToString()),
						"','未使用')"
					}));
					base.Response.Redirect("/err.aspx?err=获取优惠券成功！&errurl=" + this.my_b.tihuan("/single.aspx?m=user_yhq&zhuangtai=未使用", "&", "fzw123") + "");
				}
				else
				{
					base.Response.Redirect("/err.aspx?err=此优惠券您已申请！&errurl=" + this.my_b.tihuan("/", "&", "fzw123") + "");
				}
			}
			// The template folder name comes from the template app setting, and the file is read
			// with the system's default code page.
			string value = File.ReadAllText(HttpContext.Current.Request.PhysicalApplicationPath + "/template/" + System.Configuration.ConfigurationSettings.AppSettings["template"].ToString() + "/erweima.html", System.Text.Encoding.Default);
			// The template is passed through my_h.Single_page before being written to the
			// response.
			base.Response.Write(this.my_h.Single_page(value));
		}
    }
}
