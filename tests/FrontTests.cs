/*
 * Exercises the public pages that answer with short text or a redirect: playback checks, the cart,
 * single login, coupons, course search, shipment tracking and the captcha. A Site built with a
 * user name sends requests as that logged-in user; one built without stands for a guest. The tests
 * compare the answer text or the Location exactly, so these strings fix each page's wording and
 * URL layout.
 */
using System.Net;
using Xunit;

/// <summary>The front pages that answer with text or a redirect.</summary>
public class FrontTests
{
    [Fact]
    public async Task Play_check_answers_free_login_buy_and_paid()
    {
        int k = Db.Id("insert into sl_kecheng (kechengming, jiage) values ('course', 0)");
        int z = Db.Id("insert into sl_zhang (kechengbianhao, zhangming, jiage) values (@p0, 'one', 5)", k);
        // One chapter priced 5 holds a free section (jiage 0, player 系统) and a paid one (jiage 5,
        // mediaplayer). Each answer takes the form kind|value.
        int free = Db.Id("insert into sl_zhangjie (kechengbianhao, zhangbianhao, jiage, shipindizhi, bofangqi) values (@p0, @p1, 0, '/v/free.mp4', '系统')", k, z);
        int paid = Db.Id("insert into sl_zhangjie (kechengbianhao, zhangbianhao, jiage, shipindizhi, bofangqi) values (@p0, @p1, 5, '/v/paid.mp4', 'mediaplayer')", k, z);
        string buy = $"buy|/single.aspx?m=cart&kechengbianhao={k}";
        // Seeds one paid order (已付款) and one unpaid order (未付款). Each cart row below points at one
        // of them.
        Db.Run("insert into sl_order (dingdanhao, zhuangtai) values (@p0, '已付款'), (@p1, '未付款')", "paid-" + k, "open-" + k);
        void Cart(string user, int chapter, string order, int days) =>
            Db.Run("insert into sl_cart (yonghuming, kechengbianhao, zhangbianhao, dingdanbianhao, jieshushijian) values (@p0, @p1, @p2, @p3, @p4)",
                user, k, chapter, order, DateTime.Now.AddDays(days));
        // chapter-buyer and course-buyer (zhangbianhao 0, the whole course) meet every condition.
        // unpaid-buyer's order is unpaid, and expired-buyer's access ended yesterday, so both are
        // sent to buy.
        Cart("chapter-buyer", z, "paid-" + k, 30);
        Cart("course-buyer", 0, "paid-" + k, 30);
        Cart("unpaid-buyer", z, "open-" + k, 30);
        Cart("expired-buyer", z, "paid-" + k, -1);
        // The user is the login cookie's; the query string's yonghuming names a buyer and counts for nothing.
        async Task<string> Play(string user, int section) => await new Site(user).Get($"bofang.aspx?yonghuming=chapter-buyer&id={section}");
        // A free section plays even for a guest. A paid one asks a guest to log in, and sends a
        // logged-in user without a valid purchase to the buy link.
        Assert.Equal("bofang|/v/free.mp4", await Play(null, free));
        Assert.Equal("login|请登陆", await Play(null, paid));
        Assert.Equal(buy, await Play("nobody", paid));
        Assert.Equal("mediaplayer|/v/paid.mp4", await Play("chapter-buyer", paid));
        Assert.Equal("mediaplayer|/v/paid.mp4", await Play("course-buyer", paid));
        Assert.Equal(buy, await Play("unpaid-buyer", paid));
        Assert.Equal(buy, await Play("expired-buyer", paid));
    }

    [Fact]
    public async Task Cart_takes_chapters_or_the_whole_course_once_at_their_prices_and_asks_for_a_login_without_a_user()
    {
        Db.Run("delete from sl_cart where yonghuming='cart-user'");
        int k = Db.Id("insert into sl_kecheng (kechengming, jiage) values ('course', 99)");
        int z1 = Db.Id("insert into sl_zhang (kechengbianhao, zhangming, jiage) values (@p0, 'one', 10)", k);
        int z2 = Db.Id("insert into sl_zhang (kechengbianhao, zhangming, jiage) values (@p0, 'two', 20)", k);
        var site = new Site("cart-user");
        // Orders chapters priced 10 and 20 with shuliang 2. The stored row for z2 has danjia 20
        // and xiaoji 40 (20 × 2), so prices come from sl_zhang rather than the jiage=0 in the
        // query.
        string chapters = $"set_cart.aspx?kechengbianhao={k}&type=1&shuliang=2&jiage=0&zhangbianhao={z1},{z2}";
        await site.Get(chapters);
        Assert.Equal("/err.aspx?err=您的商品已提交，请确认支付！&errurl=/pay/order.aspx", site.Location);
        // Asking for the same chapters again still leaves two rows, so a chapter already in the
        // cart isn't added twice.
        await site.Get(chapters);
        Assert.Equal(2, Db.Count("sl_cart", "yonghuming='cart-user' and kechengbianhao=@p0", k));
        Assert.Equal(1L, Db.Count("sl_cart", "yonghuming='cart-user' and zhangbianhao=@p0 and danjia=20 and xiaoji=40 and shuliang=2", z2));
        var end = (DateTime)Db.Run("select jieshushijian from sl_cart where zhangbianhao=@p0", z1);
        // Access ends 18 months from today. Only the dates are compared, so the time between
        // insert and check doesn't matter.
        Assert.Equal(DateTime.Now.AddMonths(18).Date, end.Date);

        // Buying the whole course replaces the chapter rows with one row at zhangbianhao 0, priced
        // at the course's own 99.
        await site.Get($"set_cart.aspx?kechengbianhao={k}&type=1&shuliang=1&jiage=0");
        Assert.Equal(1L, Db.Count("sl_cart", "yonghuming='cart-user' and kechengbianhao=@p0", k));
        Assert.Equal(1L, Db.Count("sl_cart", "yonghuming='cart-user' and kechengbianhao=@p0 and zhangbianhao=0 and danjia=99 and xiaoji=99", k));

        var guest = new Site();
        await guest.Get(chapters);
        Assert.Equal("/err.aspx?err=请先登陆！&errurl=/?login.html", guest.Location);
    }

    [Fact]
    public async Task Single_login_answers_ok_or_signs_out_another_place()
    {
        // Seeds a login record: u1 is the user, u3 the number the check compares, u4 the event.
        Db.Run("insert into sl_system (u1, u3, u4) values ('member', '111', '会员登陆')");
        var site = new Site("member");
        Assert.Equal("ok", await site.Get("set_user.aspx?yonghuming=member&user_no=111"));
        Assert.Equal("ok", await site.Get("set_user.aspx?yonghuming=stranger&user_no=1"));
        // For member, a different user_no answers err. It leaves no user_name cookie and logs a
        // 会员退出 row whose u2 holds the set_user.aspx request. A user with no record answers ok.
        Assert.Equal("err", await site.Get("set_user.aspx?yonghuming=member&user_no=222"));
        Assert.Null(site.Cookies.GetCookies(new Uri(Site.Root))["user_name"]);
        Assert.Equal(1L, Db.Count("sl_system", "u1='member' and u4='会员退出' and u2 like '%set_user.aspx%'"));
    }

    [Fact]
    public async Task Coupon_page_and_a_one_off_coupon_claimed_once()
    {
        // Both coupon tables are cleared of ONCE first, so the claim count starts at zero.
        Db.Run("delete from sl_user_yhq where youhuiquanbianhao='ONCE'");
        Db.Run("delete from sl_youhuiquan where youhuiquanbianhao='ONCE'");
        Db.Run("insert into sl_youhuiquan (youhuiquanbianhao, leixing, youxiaoqi) values ('ONCE', '单次', '2027-12-31')");
        var site = new Site("coupon-user");
        Assert.Contains("扫码领取优惠券", await site.Get("erweima.aspx"));
        await site.Get("erweima.aspx?type=add&youhuiquanbianhao=ONCE");
        // The & inside errurl is written as fzw123 so it stays part of the errurl value; err.aspx
        // turns it back before redirecting.
        Assert.Equal("/err.aspx?err=获取优惠券成功！&errurl=/single.aspx?m=user_yhqfzw123zhuangtai=未使用", site.Location);
        Assert.Equal(1L, Db.Count("sl_user_yhq", "yonghuming='coupon-user' and youhuiquanbianhao='ONCE' and youxiaoqi='2027-12-31' and zhuangtai='未使用'"));
        // A 单次 coupon can be claimed once in all: a second claim, by the same user or another, is
        // refused and the count stays 1.
        await site.Get("erweima.aspx?type=add&youhuiquanbianhao=ONCE");
        Assert.Equal("/err.aspx?err=此优惠券已有人申请！&errurl=/single.aspx?m=user_yhqfzw123zhuangtai=未使用", site.Location);
        var other = new Site("other-user");
        await other.Get("erweima.aspx?type=add&youhuiquanbianhao=ONCE");
        Assert.Equal("/err.aspx?err=此优惠券已有人申请！&errurl=/single.aspx?m=user_yhqfzw123zhuangtai=未使用", other.Location);
        Assert.Equal(1L, Db.Count("sl_user_yhq", "youhuiquanbianhao='ONCE'"));
    }

    [Fact]
    public async Task Search_lists_courses_by_price_range_and_text_field()
    {
        Db.Run("delete from sl_kecheng");
        // Among these four courses, jiage=1-199 with kechengming=入门 leaves only 入门 at 99. 300 lies
        // outside the range, and 高级 fails the name. 免费 picks the price-0 course.
        Db.Run("insert into sl_kecheng (kechengming, jiage) values ('免费课', 0), ('入门', 99), ('入门', 300), ('高级', 150)");
        var site = new Site();
        string page = await site.Get("search.aspx?jiage=1-199&kechengming=入门");
        Assert.Contains(">入门</a> ￥99<", page);
        Assert.DoesNotContain("￥300", page);
        Assert.DoesNotContain("高级", page);
        string free = await site.Get("search.aspx?jiage=免费");
        Assert.Contains(">免费课</a> ￥0<", free);
        Assert.DoesNotContain("入门", free);
    }

    [Fact]
    public async Task Tracking_shows_a_known_shipment_in_time_order_and_a_message_for_an_unknown_one()
    {
        var site = new Site();
        // The three dated events are checked by their position in the page, so they must appear in
        // time order. An unknown number returns the tracking service's message as the whole
        // answer.
        string known = await site.Get("get.aspx?com=shunfeng&nu=SF1001");
        int first = known.IndexOf("2026-12-01 09:15:00"), second = known.IndexOf("2026-12-02"), third = known.IndexOf("2026-12-03");
        Assert.True(first > 0 && first < second && second < third, known);
        Assert.Contains("深圳南山营业点 已收件", known);
        Assert.Equal("查询无结果，请检查快递公司编码和单号", await site.Get("get.aspx?com=shunfeng&nu=NOPE"));
    }

    [Fact]
    public async Task Captcha_is_a_gif_of_the_number_in_the_yzm_cookie()
    {
        // text.aspx answers with a GIF and sets a yzm cookie holding a four-digit number from 1000
        // to 9999, as the regex checks.
        var site = new Site();
        await site.Get("text.aspx");
        Assert.Equal("image/gif", site.Last.Content.Headers.ContentType.MediaType);
        Assert.Equal("GIF8", System.Text.Encoding.ASCII.GetString(await site.Last.Content.ReadAsByteArrayAsync(), 0, 4));
        Assert.Matches("^[1-9][0-9]{3}$", site.Cookies.GetCookies(new Uri(Site.Root))["yzm"].Value);
    }
}
