/*
 * Shows a paged list from sl_Love_test_w on the first request only: it filters rows by the id
 * query value, picks the page number, and passes both to my_b.page_list, which fills Repeater1 and
 * Literal1.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    using System.Web;
    
    
    public class admin_LoveTest_w : global::System.Web.UI.Page, global::System.Web.SessionState.IRequiresSessionState {
        
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        
        protected global::admin_yanz Yanz1;
        
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
        
        protected global::System.Web.UI.WebControls.Literal Literal1;
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        public my_basic my_b = new my_basic();

        private my_conn my_c = new my_conn();

        public string key = "";

        protected void Page_Load(object sender, EventArgs e) {
            if (this.Page.IsPostBack) {
                return;
            }

            // Single quotes are doubled so the value stays inside the quoted u1 literal, e.g. a'b
            // becomes a''b.
            string testId = Request.QueryString["id"].ToString().Replace("'", "''");
            string where = "u1='" + testId + "'";

            string pageText = "1";
            try {
                // A missing page parameter throws here, and the exception is swallowed, so
                // pageText keeps "1".
                pageText = Request.QueryString["page"].ToString();
            } catch {
            }

            // The link template uses the raw id, URL-encoded, not the quote-doubled copy.
            my_b.page_list("sl_Love_test_w", where, "*", "order by id desc", 15, int.Parse(pageText), Repeater1, "LoveTest_w.aspx?id=" + HttpUtility.UrlEncode(Request.QueryString["id"]) + "&page=$page$", Literal1);
        }
    }
}

#pragma warning restore 1591
