/*
 * Adds a course, or selected chapters of it, to the signed-in user's cart from query-string
 * values, then redirects to a notice page pointing at the order page. It first removes the user's
 * cart rows that have no dingdanbianhao. With chapter ids, it inserts one row per chapter priced
 * from sl_zhang. Otherwise it inserts one row priced from sl_kecheng.
 */
using System;
using System.Text.RegularExpressions;

public class set_cart : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    protected void Page_Load(object sender, System.EventArgs e) {
        if (!this.Page.IsPostBack) {
            string courseId = SqlNumber(my_b.c_string(Request.QueryString["kechengbianhao"].ToString()));
            my_b.c_string(Request.QueryString["type"].ToString());
            string quantity = SqlNumber(my_b.c_string(Request.QueryString["shuliang"].ToString()));
            string chapterIds = "0";
            // A missing zhangbianhao parameter throws on ToString, leaving chapterIds at "0",
            // which selects the whole-course branch.
            try {
                chapterIds = SqlIdList(my_b.c_string(Request.QueryString["zhangbianhao"].ToString()));
            } catch {
            }
            // Each row's jieshushijian is 18 months from now, written in the server culture's date
            // format.
            string endTime = System.DateTime.Now.AddMonths(18).ToString();
            System.Data.DataTable chapterTable = new System.Data.DataTable();
            if (chapterIds != "0") {
                chapterTable = my_c.GetTable("select * from sl_zhang where id in (" + chapterIds + ")");
            }
            string price = "";
            string userName = "";
            try {
                userName = SqlText(my_b.k_cookie("user_name"));
            } catch {
                Response.Redirect("/err.aspx?err=请先登陆！&errurl=" + my_b.tihuan("/?login.html", "&", "fzw123"));
            }
            // Clears this user's unordered cart rows, so each request rebuilds the cart rather
            // than adding to it.
            my_c.genxin("delete from sl_cart where  yonghuming='" + userName + "'  and dingdanbianhao is null");
            if (chapterTable.Rows.Count > 0) {
                for (int i = 0; i < chapterTable.Rows.Count; i++) {
                    price = chapterTable.Rows[i]["jiage"].ToString();
                    // xiaoji is computed by the database as price times quantity, e.g. 20*2 = 40.
                    string sqlstr = "insert into sl_cart(danjia,shuliang,kechengbianhao,yonghuming,xiaoji,zhangbianhao,jieshushijian) values(" + price + "," + quantity + "," + courseId + ",'" + userName + "'," + price + "*" + quantity + ",'" + chapterTable.Rows[i]["id"].ToString() + "','" + endTime + "')";
                    // A chapter that already has an unordered row for this user and course is
                    // skipped rather than inserted twice.
                    System.Data.DataTable existingItems = my_c.GetTable("select * from sl_cart where kechengbianhao=" + courseId + " and zhangbianhao in(" + chapterTable.Rows[i]["id"].ToString() + ") and yonghuming='" + userName + "'  and dingdanbianhao is null");
                    if (existingItems.Rows.Count > 0) {
                        continue;
                    }
                    my_c.genxin(sqlstr);
                }
            } else {
                // A non-numeric stored price becomes "0" through SqlNumber.
                price = SqlNumber(my_b.get_value("jiage", "sl_kecheng", "where id=" + courseId + ""));
                string sqlstr2 = "insert into sl_cart(danjia,shuliang,kechengbianhao,yonghuming,xiaoji,zhangbianhao,jieshushijian) values(" + price + "," + quantity + "," + courseId + ",'" + userName + "'," + price + "*" + quantity + ",'" + chapterIds + "','" + endTime + "')";
                System.Data.DataTable existingCourse = my_c.GetTable("select * from sl_cart where kechengbianhao=" + courseId + " and zhangbianhao=" + chapterIds + " and yonghuming='" + userName + "'  and dingdanbianhao is null");
                if (existingCourse.Rows.Count == 0) {
                    my_c.genxin(sqlstr2);
                }
            }
            Response.Redirect("/err.aspx?err=您的商品已提交，请确认支付！&errurl=" + my_b.tihuan("/pay/order.aspx", "&", "fzw123"));
        }
    }

    private static string SqlNumber(string value) {
        string trimmed = (value ?? "").Trim();
        // Accepts plain or decimal numbers with an optional minus sign: " 12.5 " gives "12.5",
        // while "1e3" or "" gives "0".
        return Regex.IsMatch(trimmed, @"^-?\d+(\.\d+)?$") ? trimmed : "0";
    }

    private static string SqlIdList(string value) {
        string trimmed = (value ?? "").Trim();
        // Accepts only comma-separated digits: "3, 7" is kept, "3;7" becomes "0".
        return Regex.IsMatch(trimmed, @"^\d+(\s*,\s*\d+)*$") ? trimmed : "0";
    }

    private static string SqlText(string value) {
        // Doubles each single quote, so "o'n" becomes "o''n" inside the quoted SQL literal.
        return (value ?? "").Replace("'", "''");
    }

    public my_basic my_b = new my_basic();
    private my_conn my_c = new my_conn();
}
