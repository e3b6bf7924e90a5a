/*
 * Forwards the request's com and nu values to a remote tracking API and writes the response body
 * back to the client unchanged.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;

public partial class get : System.Web.UI.Page 
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string key = "YOUR_KUAIDI100_API_KEY";
        string data = Request["data"];
        string com = Request["com"];
        string nu = Request["nu"];
        // Both values are URL-encoded so an & or space in them cannot split the query.
        string getUrl = "http://api.kuaidi100.com/api?id=" + key + "&com=" + HttpUtility.UrlEncode(com) + "&nu=" + HttpUtility.UrlEncode(nu) +
            "&show=2&muti=1&order=asc";

        WebRequest wesrequest = WebRequest.Create(getUrl);
        // Blocks until the server answers; an HTTP error status throws WebException.
        WebResponse wesresponse = wesrequest.GetResponse();
        //从请求获取到的response中取出数据流
        Stream newStream = wesresponse.GetResponseStream();
        Encoding encode = System.Text.Encoding.UTF8;
        StreamReader reader = new StreamReader(newStream, encode);
        //确保一次性取出所有内容
        String jsonStr = reader.ReadToEnd();
        // Closing the reader also closes the response stream.
        reader.Close();
        wesresponse.Close();
        Response.Write(jsonStr);
    }
}
