using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// The helpers every page shares: SQL text, forms, paging, cookies and uploaded files.
/// </summary>
public class my_basic
{
    my_conn my_c = new my_conn();

    /// <summary>Text safe inside a quoted SQL literal.</summary>
    public string c_string(string s)
    {
        return s.Replace("'", "''");
    }

    public string tihuan(string s, string a, string b)
    {
        return s.Replace(a, b);
    }

    /// <summary>Fills each TextBox and ListControl of the panel from the column named by its ID.</summary>
    public void setform(DataTable dt, Panel panel)
    {
        if (dt.Rows.Count == 0)
        {
            return;
        }
        foreach (Control c in panel.Controls)
        {
            if (c.ID == null || !dt.Columns.Contains(c.ID))
            {
                continue;
            }
            string value = dt.Rows[0][c.ID].ToString();
            if (c is TextBox)
            {
                ((TextBox)c).Text = value;
            }
            else if (c is ListControl)
            {
                ListControl list = (ListControl)c;
                list.ClearSelection();
                ListItem item = list.Items.FindByValue(value);
                if (item != null)
                {
                    item.Selected = true;
                }
            }
        }
    }

    /// <summary>The insert ("add") or update ("edit") statement for the panel's TextBoxes and ListControls.</summary>
    public string insertform(string type, string table, string where, Panel panel)
    {
        List<string> fields = new List<string>();
        List<string> values = new List<string>();
        foreach (Control c in panel.Controls)
        {
            string value;
            if (c is TextBox)
            {
                value = ((TextBox)c).Text;
            }
            else if (c is ListControl)
            {
                value = ((ListControl)c).SelectedValue;
            }
            else
            {
                continue;
            }
            fields.Add(c.ID);
            values.Add(value == "" ? "null" : "'" + c_string(value) + "'");
        }
        if (type == "add")
        {
            return "insert into " + table + " (" + string.Join(",", fields) + ") values (" + string.Join(",", values) + ")";
        }
        for (int i = 0; i < fields.Count; i++)
        {
            fields[i] = fields[i] + "=" + values[i];
        }
        return "update " + table + " set " + string.Join(",", fields) + " " + where;
    }

    /// <summary>
    /// Binds page "page" of the rows to the repeater and writes a link to every page into the
    /// literal; "$page$" in url stands for the page number.
    /// </summary>
    public void page_list(string table, string where, string fields, string order, int pageSize, int page, Repeater repeater, string url, Literal literal)
    {
        string w = where == "" ? "" : " where " + where;
        int count = get_count(table, w);
        int pages = Math.Max(1, (count + pageSize - 1) / pageSize);
        page = Math.Min(Math.Max(page, 1), pages);
        repeater.DataSource = my_c.GetTable("select " + fields + " from " + table + w + " " + order + " limit @p0 offset @p1", pageSize, (page - 1) * pageSize);
        repeater.DataBind();
        string links = "共" + count + "条 第" + page + "/" + pages + "页 ";
        for (int i = 1; i <= pages; i++)
        {
            links += i == page ? "<b>" + i + "</b> " : "<a href='" + url.Replace("$page$", i.ToString()) + "'>" + i + "</a> ";
        }
        literal.Text = links;
    }

    /// <summary>The field of the first row that the where clause ("where ...") finds, or "".</summary>
    public string get_value(string field, string table, string where)
    {
        DataTable dt = my_c.GetTable("select " + field + " from " + table + " " + where);
        return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "";
    }

    public int get_count(string table, string where)
    {
        return int.Parse(my_c.GetTable("select count(*) from " + table + " " + where).Rows[0][0].ToString());
    }

    /// <summary>Deletes the uploaded file at that site path, if there is one.</summary>
    public void del_pic(string path)
    {
        try
        {
            File.Delete(HttpContext.Current.Server.MapPath(path));
        }
        catch
        {
        }
    }

    /// <summary>A cookie's value; a missing cookie throws.</summary>
    public string k_cookie(string name)
    {
        return HttpUtility.UrlDecode(HttpContext.Current.Request.Cookies[name].Value);
    }

    public void c_cookie(string value, string name)
    {
        HttpContext.Current.Response.Cookies.Add(new HttpCookie(name, HttpUtility.UrlEncode(value)));
    }

    public void admin_o_cookie(string name)
    {
        HttpCookie cookie = new HttpCookie(name, "");
        cookie.Expires = DateTime.Now.AddDays(-1);
        HttpContext.Current.Response.Cookies.Add(cookie);
    }

    /// <summary>
    /// The search condition of a query string whose price labels set_str has turned into
    /// "BETWEEN a and b": "key='value'" or "key BETWEEN a and b" for each pair, joined with "and".
    /// </summary>
    public string set_url_css(string q)
    {
        List<string> list = new List<string>();
        foreach (Match m in Regex.Matches(q, @"(?:^|&)(\w+)=([^&]*)"))
        {
            Match between = Regex.Match(m.Groups[2].Value, @"^BETWEEN (\d+) and (\d+)$");
            list.Add(m.Groups[1].Value + (between.Success ? " " + between.Value : "='" + c_string(m.Groups[2].Value) + "'"));
        }
        return string.Join(" and ", list);
    }
}
