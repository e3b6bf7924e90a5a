/*
 * Shows the sl_daan rows for one question number, given by the timubianhao query value, 15 to a
 * page with the highest id first. The list is built only on the first request and not on
 * postbacks.
 */
#pragma warning disable 1591

namespace ASP {
    
    public class admin_daan_table : global::System.Web.UI.Page, global::System.Web.SessionState.IRequiresSessionState {
        
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        
        protected global::admin_yanz Yanz1;
        
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
        
        protected global::System.Web.UI.WebControls.Literal Literal1;
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        public global::my_basic my_b = new global::my_basic();
        
        private global::my_conn my_c = new global::my_conn();
        
        public string key = "";
        
        protected void Page_Load(object sender, global::System.EventArgs e) {
            if (!this.Page.IsPostBack) {
                int timubianhao;
                // If the value is missing or not a number, TryParse leaves 0, so the filter
                // becomes "timubianhao=0".
                int.TryParse(Request.QueryString["timubianhao"], out timubianhao);
                string where = "timubianhao=" + timubianhao.ToString();
                string page = "1";
                try {
                    // If there is no page parameter, ToString on null throws, the catch swallows
                    // it, and page stays "1".
                    page = Request.QueryString["page"].ToString();
                } catch {
                }
                // The link template carries the same timubianhao, so the page links stay on this
                // question while $page$ changes.
                my_b.page_list("sl_daan", where, "*", "order by id desc", 15, int.Parse(page), Repeater1, "daan_table.aspx?timubianhao=" + timubianhao.ToString() + "&page=$page$", Literal1);
            }
        }
    }
}

#pragma warning restore 1591
