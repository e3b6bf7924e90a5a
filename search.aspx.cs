/*
 * Serves the search page: on first load the decoded query string goes through my_b.set_url_css
 * into my_h.search, then the configured template's search.html is rendered by my_h.Single_page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class search : System.Web.UI.Page
{
    my_conn my_c = new my_conn();
    my_basic my_b = new my_basic();
    my_html my_h = new my_html();

    /// <summary>
    /// URL-decodes the query, restores escaped ampersands, then replaces each price label with a
    /// BETWEEN range, e.g. "200-399" becomes "BETWEEN 200 and 399".
    /// </summary>
    public string set_str(string g1)
    {
        g1 = Server.UrlDecode(g1).Replace("&amp;", "&");
        g1 = g1.Replace("免费", "BETWEEN 0 and 0");
        g1 = g1.Replace("1-199", "BETWEEN 1 and 199");
        g1 = g1.Replace("200-399", "BETWEEN 200 and 399");
        g1 = g1.Replace("400-999", "BETWEEN 400 and 999");
        g1 = g1.Replace(">1000", "BETWEEN 1000 and 1000000");
        return g1;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks write nothing.
        if (!this.Page.IsPostBack)
        {
            my_h.search = my_b.set_url_css(set_str(Request.QueryString.ToString()));
            // The template folder comes from the "template" app setting, and the file is read with
            // the system default encoding.
            string value = System.IO.File.ReadAllText(HttpContext.Current.Request.PhysicalApplicationPath + "/template/" + System.Configuration.ConfigurationSettings.AppSettings["template"].ToString() + "/search.html", System.Text.Encoding.Default);
            Response.Write(this.my_h.Single_page(value));
        }
    }
}
