/*
 * Adds, edits or deletes rows of sl_daan, depending on the type query value. On first load, edit
 * fills Panel1 from the row given by id, and del deletes each listed id and then redirects to
 * err.aspx. On submit, Button1_Click1 gets an edit or add statement for Panel1 from
 * my_b.insertform, runs it through my_c.genxin and redirects. Ids reach the SQL only after SafeId
 * or SafeIdList has parsed them as integers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


public class admin_daan_table_add : global::System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::admin_yanz Yanz1;
    protected global::System.Web.UI.WebControls.TextBox timubianhao;
    protected global::System.Web.UI.WebControls.TextBox xuhao;
    protected global::System.Web.UI.WebControls.TextBox neirong;
    protected global::System.Web.UI.WebControls.RadioButtonList zhengque;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.Panel Panel1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    public my_basic my_b = new my_basic();
    private my_conn my_c = new my_conn();
    /// <summary>
    /// Empty at the start of each request, because every request gets a new page instance, so both
    /// handlers read it again from the query string.
    /// </summary>
    private string type = "";
    
    /// <summary>
    /// Keeps only the comma-separated parts that parse as integers, rewritten by ToString; for
    /// example " 3,x,5" gives "3,5". With no valid part it returns "0", so the IN list below is
    /// never empty.
    /// </summary>
    private static string SafeIdList(string raw) {
        List<string> ids = new List<string>();
        if (raw != null) {
            foreach (string part in raw.Split(',')) {
                int n;
                if (int.TryParse(part.Trim(), out n)) {
                    ids.Add(n.ToString());
                }
            }
        }
        if (ids.Count == 0) {
            return "0";
        }
        return string.Join(",", ids.ToArray());
    }
    
    /// <summary>
    /// Checks a single id the same way: " 42" gives "42", and null or "abc" gives "0".
    /// </summary>
    private string SafeId(string raw) {
        int n;
        if (raw != null && int.TryParse(raw.Trim(), out n)) {
            return n.ToString();
        }
        return "0";
    }
    
    protected void Page_Load(object sender, System.EventArgs e) {
        if ((this.Page.IsPostBack == false)) {
            this.timubianhao.Text = this.Request.QueryString["timubianhao"].ToString();
            // A missing type makes the indexer return null and ToString throw; the empty catch
            // leaves type as "", so neither branch below runs.
            try {
                this.type = this.Request.QueryString["type"].ToString();
            }
            catch {
            }
            int i = 0;
            if ((this.type == "edit")) {
                System.Data.DataTable Dtable_sl = this.my_c.GetTable(("select * from sl_daan where id=" + (SafeId(this.Request.QueryString["id"].ToString()) + "")));
                this.my_b.setform(Dtable_sl, this.Panel1);
            }
            else {
                if ((this.type == "del")) {
                    // Selects the listed ids that exist, then deletes them with one statement per
                    // row.
                    System.Data.DataTable Dt_shipin = this.my_c.GetTable(("select id from sl_daan where id in (" + (SafeIdList(this.Request.QueryString["id"].ToString()) + ")")));
                    for (i = 0; (i < Dt_shipin.Rows.Count); i = (i + 1)) {
                        this.my_c.genxin(("delete from sl_daan where id=" + Dt_shipin.Rows[i]["id"].ToString()));
                    }
                    this.Response.Redirect(("err.aspx?err=删除答案成功！&errurl=" + (this.my_b.tihuan(("daan_table.aspx?timubianhao=" + (this.Request.QueryString["timubianhao"].ToString() + "")), "&", "fzw123") + "")));
                }
            }
        }
    }
    
    protected void Button1_Click1(object sender, System.EventArgs e) {
        try {
            // The value set in Page_Load does not survive the postback; a missing type falls
            // through to the add branch.
            this.type = this.Request.QueryString["type"].ToString();
        }
        catch {
        }
        if ((this.type == "edit")) {
            string sqll = this.my_b.insertform("edit", "sl_daan", ("where id=" + (SafeId(this.Request.QueryString["id"].ToString()) + "")), this.Panel1);
            this.my_c.genxin(sqll);
            this.Response.Redirect(("err.aspx?err=修改答案成功！&errurl=" + (this.my_b.tihuan(("daan_table.aspx?timubianhao=" + (this.Request.QueryString["timubianhao"].ToString() + "")), "&", "fzw123") + "")));
        }
        else {
            string sqll = this.my_b.insertform("add", "sl_daan", "", this.Panel1);
            this.my_c.genxin(sqll);
            this.Response.Redirect(("err.aspx?err=添加答案成功！&errurl=" + (this.my_b.tihuan(("daan_table.aspx?timubianhao=" + (this.Request.QueryString["timubianhao"].ToString() + "")), "&", "fzw123") + "")));
        }
    }
}
