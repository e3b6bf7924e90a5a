using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class liandong3 : System.Web.UI.Page 
{
    my_basic my_b = new my_basic();
    my_conn my_c = new my_conn();
    int i;
    protected void Page_Load(object sender, EventArgs e)
    {
       
        // Lists are filled only on the first request; later postbacks keep their items through
        // view state and are updated by the SelectedIndexChanged handlers below.
        if (!Page.IsPostBack)
        {
            // The page expects "type", "classid" and "textBox" in the query string, and ToString
            // on a missing key throws. "add" starts from an empty choice, with only the top list
            // filled.
            if (my_b.c_string(Request.QueryString["type"].ToString()) == "add")
            {
                // safe_id turns classid into a plain number before it is joined into the SQL text.
                // For example, "007" becomes "7" and "12abc" becomes "0".
                string ls_classid = safe_id(my_b.c_string(Request.QueryString["classid"].ToString()));      
                // Rows of the prefixed Parameter table with this classid become options, with u1
                // as the text and id as the value. An option's id is the classid of its children,
                // which is what links the three levels.
                DropDownList1.DataSource = my_c.GetTable("select u1,id from " + System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString() + "Parameter  where classid=" + ls_classid + "");
                DropDownList1.DataTextField = "u1";
                DropDownList1.DataValueField = "id";
                DropDownList1.DataBind();
                // The placeholder's empty value is how the handlers recognise that no choice has
                // been made.
                DropDownList1.Items.Insert(0, "—请选择—");
                DropDownList1.Items[0].Value = "";
                DropDownList2.Items.Insert(0, "—请选择上级—");
                DropDownList2.Items[0].Value = "";
                DropDownList3.Items.Insert(0, "—请选择上级—");
                DropDownList3.Items[0].Value = "";
                // In add mode this sends "—请选择—|—请选择上级—|—请选择上级—" to the parent field.
                get_shuju();
            }
            if (my_b.c_string(Request.QueryString["type"].ToString()) == "edit")
            {
                string ls_classid = safe_id(my_b.c_string(Request.QueryString["classid"].ToString()));   
                string m_id;
                try
                {
                    m_id = my_b.c_string(Request.QueryString["m_id"].ToString());
                }
                catch {
                
                }
                DropDownList1.DataSource = my_c.GetTable("select u1,id from " + System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString() + "Parameter  where classid=" + ls_classid + "");
                DropDownList1.DataTextField = "u1";
                DropDownList1.DataValueField = "id";
                DropDownList1.DataBind();
                DropDownList1.Items.Insert(0, "—请选择—");
                DropDownList1.Items[0].Value = "";
                DropDownList2.Items.Insert(0, "—请选择上级—");
                DropDownList2.Items[0].Value = "";
                DropDownList3.Items.Insert(0, "—请选择上级—");
                DropDownList3.Items[0].Value = "";


                string ls_neirong;
                string[] neirong;
                // "neirong" holds the saved value in the same "a|b|c" form that get_shuju writes.
                // Split always returns at least one part, so neirong[0] exists, while neirong[1]
                // or neirong[2] may not.
                ls_neirong  = Request.QueryString["neirong"].ToString();
                neirong = ls_neirong.Split('|');
                 

                // Only the first item with the saved name is selected, and no match leaves the
                // placeholder as SelectedItem.
                for (i = 0; i < this.DropDownList1.Items.Count; i++)
                {
                    if (this.DropDownList1.Items[i].Text == neirong[0].ToString())
                    {
                        this.DropDownList1.Items[i].Selected = true;
                        break;
                    }
                }
                try
                {
                    // If no saved name matched, the placeholder's empty value is joined into the
                    // query. Any exception is swallowed and the list keeps only its placeholder; a
                    // successful DataBind replaces the placeholder.
                    this.DropDownList2.DataSource = my_c.GetTable("select u1,id from " + System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString() + "Parameter  where classid=" + this.DropDownList1.SelectedItem.Value + "");
                    this.DropDownList2.DataTextField = "u1";
                    this.DropDownList2.DataValueField = "id";
                    this.DropDownList2.DataBind();
                }
                catch { }
                try
                {
                    // Unlike the first list, a rebound list has no placeholder, so a missing match
                    // leaves its first row selected. A missing second part throws
                    // IndexOutOfRangeException, which the catch absorbs.
                    for (i = 0; i < this.DropDownList2.Items.Count; i++)
                    {
                        if (this.DropDownList2.Items[i].Text == neirong[1].ToString())
                        {
                            this.DropDownList2.Items[i].Selected = true;
                            break;
                        }
                    }
                }
                catch { }
             
                try
                {
                    // The third level is keyed on whatever the second list now has selected,
                    // whether a matched row, the first row, or the placeholder.
                    this.DropDownList3.DataSource = my_c.GetTable("select u1,id from " + System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString() + "Parameter  where classid=" + this.DropDownList2.SelectedItem.Value + "");
                    this.DropDownList3.DataTextField = "u1";
                    this.DropDownList3.DataValueField = "id";
                    this.DropDownList3.DataBind();
                }
                catch { }
            
                try
                {
                    for (i = 0; i < this.DropDownList3.Items.Count; i++)
                    {
                        if (this.DropDownList3.Items[i].Text == neirong[2].ToString())
                        {
                            this.DropDownList3.Items[i].Selected = true;
                            break;
                        }
                    }
                }
                catch { }
                // The restored selection is written back, so the parent field is rewritten from
                // what actually matched.
                get_shuju();
            }
        
        }
    }
    /// <summary>
    /// TryParse accepts surrounding whitespace and a sign, and ToString gives the canonical digits,
    /// so " 42" becomes "42" and "-5" stays "-5". Empty, non-numeric or out-of-range text becomes
    /// "0".
    /// </summary>
    private string safe_id(string ls_id)
    {
        long ll_id;
        if (long.TryParse(ls_id, out ll_id))
        {
            return ll_id.ToString();
        }
        return "0";
    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Choosing the top placeholder resets both lower lists and skips get_shuju, so the parent
        // field keeps its last value.
        if (this.DropDownList1.SelectedItem.Value != "")
        {
            this.DropDownList2.DataSource = my_c.GetTable("select u1,id from " + System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString() + "Parameter  where classid=" + this.DropDownList1.SelectedItem.Value + "");
            this.DropDownList2.DataTextField = "u1";
            this.DropDownList2.DataValueField = "id";
            this.DropDownList2.DataBind();
            // The third list follows whichever second-level row DataBind selected first, so both
            // lower lists refill in one postback; with no second-level rows it is emptied.
            this.DropDownList3.DataSource = my_c.GetTable("select u1,id from " + System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString() + "Parameter  where classid=" + (this.DropDownList2.Items.Count > 0 ? this.DropDownList2.SelectedItem.Value : "null") + "");
            this.DropDownList3.DataTextField = "u1";
            this.DropDownList3.DataValueField = "id";
            this.DropDownList3.DataBind();
            // The new first-level choice is sent together with the default lower selections.
            get_shuju();
        }
        else
        {
            this.DropDownList2.Items.Clear();
            this.DropDownList2.Items.Insert(0, "—请选择上级—");
            this.DropDownList2.Items[0].Value = "";
            this.DropDownList3.Items.Clear();
            this.DropDownList3.Items.Insert(0, "—请选择上级—");
            this.DropDownList3.Items[0].Value = "";
        }
    }
    protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Only the third list is refilled, and the first two selections stay as they are.
        if (this.DropDownList2.SelectedItem.Value != "")
        {
            this.DropDownList3.DataSource = my_c.GetTable("select u1,id from " + System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString() + "Parameter  where classid=" + this.DropDownList2.SelectedItem.Value + "");
            this.DropDownList3.DataTextField = "u1";
            this.DropDownList3.DataValueField = "id";
            this.DropDownList3.DataBind();
            get_shuju();
        }
        else
        {
            this.DropDownList2.Items.Clear();
            this.DropDownList2.Items.Insert(0, "—请选择上级—");
            this.DropDownList2.Items[0].Value = "";
        }
    }
    /// <summary>
    /// Builds the "level1|level2|level3" value from display texts rather than ids, and sets it on
    /// the parent window element whose id is the textBox query value. A name containing "|" would
    /// split into extra parts when read back in edit mode.
    /// </summary>
    public void get_shuju() {
        string ls_neirong;
        // SelectedItem.Text of a placeholder is written as is, so an unfinished choice sends e.g.
        // "A|—请选择上级—|—请选择上级—"; a list with no rows gives an empty name, e.g. "A||".
        ls_neirong = this.DropDownList1.SelectedItem.Text + "|" + (this.DropDownList2.Items.Count > 0 ? this.DropDownList2.SelectedItem.Text : "") + "|" + (this.DropDownList3.Items.Count > 0 ? this.DropDownList3.SelectedItem.Text : "");
        // Both the element id and the value are passed through JavaScriptStringEncode, so quotes
        // or backslashes in them stay inside the single-quoted script literals.
        Response.Write("<script> window.parent.document.getElementById('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["textBox"].ToString()) + "').value='" + HttpUtility.JavaScriptStringEncode(ls_neirong) + "'</script>");
        
    }
    protected void DropDownList3_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A change to the third level needs no reload and only re-sends the combined text.
        get_shuju();
    }
}
