/*
 * Checks the admin order pages: the list with its filters, one order's price with shipping and a
 * coupon, and saving or deleting an order. Each order is seeded through the Order helper with a
 * single cart line, so its goods total is just price times quantity. The expected totals in the
 * assertions are traced from those seeded numbers.
 */
using Xunit;

/// <summary>Orders: the list, one order with its lines, price, coupon and status.</summary>
public class OrderTests
{
    /// <summary>
    /// Seeds an order with one cart line and returns its id. Old cart lines with the same order
    /// number are removed first, so the order's total is exactly danjia times shuliang, stored as
    /// xiaoji.
    /// </summary>
    static int Order(string number, string status, decimal danjia, int shuliang)
    {
        Db.Run("delete from sl_cart where dingdanbianhao=@p0", number);
        int id = Db.Id("insert into sl_order (dingdanhao, yonghuming, zhuangtai) values (@p0, 'buyer', @p1)", number, status);
        Db.Run("insert into sl_cart (danjia, shuliang, xiaoji, kechengbianhao, zhangbianhao, yonghuming, dingdanbianhao) values (@p0, @p1, @p2, 1, 0, 'buyer', @p3)",
            danjia, shuliang, danjia * shuliang, number);
        return id;
    }

    [Fact]
    public async Task List_filters_by_status_and_order_number_together()
    {
        // All orders are cleared, so only the three seeded below can match the filters.
        Db.Run("delete from sl_order");
        int paid = Order("A-1001", "已付款", 15, 2);
        Order("A-1002", "未付款", 1, 1);
        Order("B-2001", "已付款", 1, 1);
        var site = new Site();
        // The filter posts status and key together, and the page answers with a redirect that puts
        // both in the query string.
        await site.PostBack("admin/Order_table.aspx", new() { ["RadioButtonList1"] = "已付款", ["TextBox1"] = "100" });
        Assert.Equal("/admin/Order_table.aspx?zhuangtai=已付款&key=100", site.Location);
        string page = await site.Get(site.Location);
        Assert.Contains(">A-1001<", page);
        // A-1002 holds the key but has the wrong status, and B-2001 has the status but not the
        // key, so only A-1001 passes both filters.
        Assert.DoesNotContain("A-1002", page);
        Assert.DoesNotContain("B-2001", page);
        // 15 times 2 gives the 30.00 shown for A-1001.
        Assert.Contains("<td>30.00</td>", page);
        Assert.Contains("设置二维码", page);
        Assert.Contains($"Order_table_add.aspx?type=edit&id={paid}\"", page);
        Assert.Contains($"Order_table_add.aspx?type=del&id={paid}\"", page);
        // After the redirect, the chosen status is still checked in the filter.
        Assert.Contains("value=\"已付款\" checked=\"checked\"", page);
    }

    [Fact]
    public async Task Order_price_adds_shipping_only_below_mianyunfei()
    {
        var site = new Site();
        // 40 times 2 makes 80, which is below mianyunfei, so 10 of shipping brings the total to
        // 90.00; 60 times 2 makes 120, which carries no shipping.
        string small = await site.Get($"admin/Order_table_add.aspx?type=edit&id={Order("C-80", "未付款", 40, 2)}");
        Assert.Contains("<td>80.00</td>", small);
        Assert.Contains("商品合计 80", small);
        Assert.Contains("订单总价（含运费） 90.00", small);
        string large = await site.Get($"admin/Order_table_add.aspx?type=edit&id={Order("C-120", "未付款", 60, 2)}");
        Assert.Contains("订单总价（含运费） 120.00", large);
    }

    [Fact]
    public async Task A_coupon_comes_off_the_price_only_when_the_price_reaches_its_minimum()
    {
        Db.Run("delete from sl_user_yhq where bianhao in ('Y-20', 'Y-500')");
        Db.Run("insert into sl_user_yhq (bianhao, mianzhi, suoxuxiaofeijine) values ('Y-20', 20, 50), ('Y-500', 20, 500)");
        var site = new Site();
        string url = $"admin/Order_table_add.aspx?type=edit&id={Order("D-120", "未付款", 60, 2)}";
        // The page is fetched once and posted twice, so each coupon is applied to the same
        // starting form.
        string page = await site.Get(url);
        // Y-500 needs 500 and the order is 120, so the price stays 120.00; Y-20 needs 50, so 120
        // minus 20 gives 100.00.
        Assert.Contains("订单总价（含运费） 120.00", await site.Post(url, page, new() { ["TextBox1"] = "Y-500" }, "Button2"));
        Assert.Contains("订单总价（含运费） 100.00", await site.Post(url, page, new() { ["TextBox1"] = "Y-20" }, "Button2"));
        // 80 + shipping shows 90; the coupon comes off the 80, and shipping is added once.
        url = $"admin/Order_table_add.aspx?type=edit&id={Order("D-80", "未付款", 40, 2)}";
        // 80 minus 20 is 60, plus 10 of shipping, gives 70.00.
        Assert.Contains("订单总价（含运费） 70.00", await site.Post(url, await site.Get(url), new() { ["TextBox1"] = "Y-20" }, "Button2"));
    }

    [Fact]
    public async Task Save_a_new_status_and_delete_the_order_with_its_lines()
    {
        int id = Order("E-1", "未付款", 10, 1);
        var site = new Site();
        // Only the status is posted; the other fields come from the edit form.
        await site.PostBack($"admin/Order_table_add.aspx?type=edit&id={id}", new() { ["zhuangtai"] = "已付款" });
        Assert.Equal("/admin/err.aspx?err=修改订单成功，正在跳转订单管理页面！&errurl=Order_table.aspx", site.Location);
        Assert.Equal("已付款", Db.Run("select zhuangtai from sl_order where id=@p0", id));

        await site.Get($"admin/Order_table_add.aspx?type=del&id={id}", "admin/Order_table.aspx");
        Assert.EndsWith($"err.aspx?err=删除订单成功，正在跳转订单管理页面！&errurl={Site.Root}admin/Order_table.aspx", site.Location);
        Assert.Equal(0, Db.Count("sl_order", "id=@p0", id));
        // Deleting the order also removes its cart lines, found by order number.
        Assert.Equal(0, Db.Count("sl_cart", "dingdanbianhao='E-1'"));
    }
}
