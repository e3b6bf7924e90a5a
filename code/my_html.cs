using System;
using System.Data;
using System.Text;

/// <summary>
/// Fills a template page with the courses that match "search".
/// </summary>
public class my_html
{
    my_conn my_c = new my_conn();
    public string search = "";

    /// <summary>
    /// The part between &lt;!--search--&gt; and &lt;!--/search--&gt; is repeated for each row of
    /// sl_kecheng that matches search, with {column} replaced by the row's value.
    /// </summary>
    public string Single_page(string html)
    {
        int start = html.IndexOf("<!--search-->");
        int end = html.IndexOf("<!--/search-->");
        if (start < 0 || end < start)
        {
            return html;
        }
        string part = html.Substring(start + 13, end - start - 13);
        DataTable dt = my_c.GetTable("select * from sl_kecheng" + (search == "" ? "" : " where " + search) + " order by id");
        StringBuilder rows = new StringBuilder();
        foreach (DataRow row in dt.Rows)
        {
            string r = part;
            foreach (DataColumn col in dt.Columns)
            {
                r = r.Replace("{" + col.ColumnName + "}", row[col].ToString());
            }
            rows.Append(r);
        }
        return html.Substring(0, start) + rows + html.Substring(end + 14);
    }
}
