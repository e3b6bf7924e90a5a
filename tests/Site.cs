/*
 * Gives the tests two ways into the running system: Site talks to it over HTTP and Db reads and
 * seeds its PostgreSQL database directly. Site keeps a cookie jar and its last response, and it
 * never follows redirects, so a test reads the redirect target from Location. Post rebuilds a Web
 * Forms form from the page's HTML and sends it as a browser would. Parallel test runs are off
 * because every test shares one site and one database.
 */
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The running site (site.sh) over HTTP: a client with cookies that does not follow redirects.</summary>
public class Site
{
    public const string Root = "http://127.0.0.1:8080/";
    public readonly CookieContainer Cookies = new CookieContainer();
    readonly HttpClient client;

    public Site(string user = null)
    {
        // Without automatic redirects the 302 stays in Last; the header values are decoded as
        // UTF-8 so the Chinese text in Location reads back as sent.
        client = new HttpClient(new SocketsHttpHandler
        {
            AllowAutoRedirect = false,
            CookieContainer = Cookies,
            ResponseHeaderEncodingSelector = (_, _) => Encoding.UTF8,
        }) { BaseAddress = new Uri(Root) };
        // The optional user name is sent as the user_name cookie on every request to 127.0.0.1.
        if (user != null) Cookies.Add(new Cookie("user_name", user, "/", "127.0.0.1"));
    }

    /// <summary>
    /// Get and Post set Last, so Location can be read only after a request; it is null when the
    /// response has no Location header.
    /// </summary>
    public HttpResponseMessage Last;
    /// <summary>
    /// OriginalString keeps a relative Location such as "/admin/..." as it was sent.
    /// </summary>
    public string Location => Last.Headers.Location?.OriginalString;

    public async Task<string> Get(string url, string referer = null)
    {
        var request = new HttpRequestMessage(HttpMethod.Get, url);
        // The referer is made absolute from Root, which is why redirects built from it start with
        // the site root.
        if (referer != null) request.Headers.Referrer = new Uri(Root + referer);
        Last = await client.SendAsync(request);
        return await Last.Content.ReadAsStringAsync();
    }

    /// <summary>A Web Forms postback: GET the page, then post its form with these values and the button.</summary>
    public async Task<string> PostBack(string url, Dictionary<string, string> values, string button = "Button1") =>
        await Post(url, await Get(url), values, button);

    /// <summary>Posts the form of html as a browser would, with these values and the button (none: a change only).</summary>
    public async Task<string> Post(string url, string html, Dictionary<string, string> values, string button = "Button1")
    {
        var form = new Dictionary<string, string>();
        // Inputs without a name, submit buttons and unchecked radios are not sent; a missing value
        // is sent as an empty string.
        foreach (Match m in Regex.Matches(html, "<input [^>]*>"))
        {
            string type = Attr(m.Value, "type"), name = Attr(m.Value, "name");
            if (name == null || type == "submit" || type == "radio" && !m.Value.Contains("checked")) continue;
            form[name] = WebUtility.HtmlDecode(Attr(m.Value, "value") ?? "");
        }
        foreach (Match m in Regex.Matches(html, "<textarea [^>]*name=\"([^\"]+)\"[^>]*>([^<]*)</textarea>"))
            form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value.Trim());
        // The selected option wins, and otherwise the first option is sent, as a browser does.
        foreach (Match m in Regex.Matches(html, "<select name=\"([^\"]+)\".*?</select>", RegexOptions.Singleline))
        {
            Match option = Regex.Match(m.Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
            if (!option.Success) option = Regex.Match(m.Value, "<option value=\"([^\"]*)\"");
            if (option.Success) form[m.Groups[1].Value] = WebUtility.HtmlDecode(option.Groups[1].Value);
        }
        // The given values then override what the page held.
        foreach (var v in values) form[v.Key] = v.Value;
        // Web Forms runs a button's click handler when the button's name is in the posted form;
        // null posts the form with no button, as a change alone.
        if (button != null) form[button] = "1";
        Last = await client.PostAsync(url, new FormUrlEncodedContent(form));
        return await Last.Content.ReadAsStringAsync();
    }

    static string Attr(string tag, string name)
    {
        // The value in quotes is returned, or null when the tag has no such attribute.
        Match m = Regex.Match(tag, "\\b" + name + "=\"([^\"]*)\"");
        return m.Success ? m.Groups[1].Value : null;
    }
}

/// <summary>Seeds and reads rows of the site's database; values stand for @p0, @p1, ...</summary>
public static class Db
{
    const string Conn = "Host=127.0.0.1;Port=5433;Database=enterprise;Username=postgres";

    public static object Run(string sql, params object[] values)
    {
        using var conn = new NpgsqlConnection(Conn);
        conn.Open();
        using var cmd = new NpgsqlCommand(sql, conn);
        for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("p" + i, values[i]);
        object result = cmd.ExecuteScalar();
        return result is DBNull ? null : result;
    }

    /// <summary>Runs an insert and gives the new row's id.</summary>
    public static int Id(string insert, params object[] values) => (int)Run(insert + " returning id", values);

    /// <summary>
    /// count(*) returns a bigint, hence the long. The table and the where text are pasted in as
    /// written, and only the values are bound as parameters.
    /// </summary>
    public static long Count(string table, string where, params object[] values) =>
        (long)Run("select count(*) from " + table + " where " + where, values);
}
