// Stand-in for the express-tracking service that get.aspx asks (http://api.kuaidi100.com/api),
// which can't be reached here; the site reaches this one through http_proxy.
// It answers "/api?id=KEY&com=COM&nu=NU&show=2&muti=1&order=asc" from its own file of shipments,
// one line each "company|number|time|place and status": the lines of that shipment in time order
// as an HTML table, or a one-line message when com or nu is missing or the shipment is unknown.
// Run: mono kuaidi100.exe PORT shipments.txt
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

class kuaidi100
{
    static void Main(string[] args)
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://*:" + args[0] + "/");
        listener.Start();
        while (true)
        {
            HttpListenerContext c = listener.GetContext();
            string com = c.Request.QueryString["com"], nu = c.Request.QueryString["nu"];
            string answer;
            if (string.IsNullOrEmpty(com) || string.IsNullOrEmpty(nu))
            {
                answer = "请提供快递公司编码（com）和快递单号（nu）";
            }
            else
            {
                var lines = File.ReadAllLines(args[1]).Select(l => l.Split('|'))
                    .Where(f => f.Length == 4 && f[0] == com && f[1] == nu).OrderBy(f => DateTime.Parse(f[2])).ToList();
                answer = lines.Count == 0 ? "查询无结果，请检查快递公司编码和单号"
                    : "<table>" + string.Concat(lines.Select(f => "<tr><td>" + f[2] + "</td><td>" + f[3] + "</td></tr>")) + "</table>";
            }
            byte[] body = Encoding.UTF8.GetBytes(answer);
            c.Response.ContentType = "text/html; charset=utf-8";
            c.Response.OutputStream.Write(body, 0, body.Length);
            c.Response.Close();
        }
    }
}
