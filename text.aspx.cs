/*
 * Serves a GIF image showing a random four-digit number, after first passing that number with the
 * label "yzm" to my_basic.c_cookie; Page_Load runs both steps.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Web.SessionState;
using System.Security.Cryptography;



using System.Drawing;

public partial class text : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState 
{
    public int ImgWidth = 50;
    public int ImgHeight = 20;
    /// <summary>
    /// NextNumber(9000) returns 0 to 8999, so Num always ranges from 1000 to 9999.
    /// </summary>
    public int Num = NextNumber(9000) + 1000;
    private my_basic my_b = new my_basic();



    public void RandPic()
    {
    }
    /// <summary>
    /// A zero or negative argument keeps the random Num.
    /// </summary>
    public void RandPic(int RndNum)
    {
        if (RndNum > 0)
        {
            Num = RndNum;
        }

    }
    public void Make()
    {

        Bitmap imge = new Bitmap(ImgWidth, ImgHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        Graphics g = Graphics.FromImage(imge);


        g.Clear(System.Drawing.Color.White);
        Font f = new System.Drawing.Font("Arial Black", 12);
        PointF p = new PointF(0.0f, 0.0f);
        g.DrawString(Num.ToString(), f, Brushes.BurlyWood, p);
        // The text is drawn at the top-left corner of the 50x20 white canvas.
        g.Save(); 
        //输出图片
        imge.Save(Response.OutputStream, System.Drawing.Imaging.ImageFormat.Gif);
        f.Dispose();
        g.Dispose();
        imge.Dispose();
    }
    private static readonly RandomNumberGenerator r = RandomNumberGenerator.Create();

    /// <summary>
    /// Reads four random bytes as an unsigned integer, reduced modulo max, for example 9005 % 9000
    /// = 5; a max of zero throws.
    /// </summary>
    private static int NextNumber(int max)
    {
        byte[] bytes = new byte[4];
        r.GetBytes(bytes);
        return (int)(BitConverter.ToUInt32(bytes, 0) % (uint)max);
    }

    protected  void Page_Load(object sender, EventArgs e)
    {

        // Num is fixed once per request, so the value passed here matches the one Make draws.
        my_b.c_cookie(Num.ToString(), "yzm");
        Make();//验证码

        
   }
}
