using System;
using System.Web;

/// <summary>
/// err.aspx (at the root and in admin/): shows the message "err", then goes on to "errurl", in
/// which each "&amp;" was written as "fzw123".
/// </summary>
public class err : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string url = HttpUtility.HtmlAttributeEncode(Request.QueryString["errurl"].Replace("fzw123", "&"));
        Response.Write("<html><head><meta charset=\"utf-8\" /><meta http-equiv=\"refresh\" content=\"2;url=" + url + "\" /><title>提示</title></head>"
            + "<body><p>" + HttpUtility.HtmlEncode(Request.QueryString["err"]) + "</p><a href=\"" + url + "\">" + url + "</a></body></html>");
    }
}
