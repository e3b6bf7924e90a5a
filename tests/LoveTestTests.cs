/*
 * Drives the admin pages for psychological tests through HTTP and checks each result both in the
 * returned HTML and in the database through Db. The tests cover the test list, the questions
 * (sl_Love_test_w), the results (sl_Love_test_h) and the answers of a question (sl_daan). A
 * question or result row points to its test by u1, which holds the test's id as text. Each add or
 * edit goes through Site.PostBack, so fields left out of the posted values keep what the page
 * showed. Each save or delete ends in a redirect to err.aspx, read from site.Location.
 */
using Xunit;

/// <summary>Psychological tests: the tests, their questions, results and the answers of a question.</summary>
public class LoveTestTests
{
    [Fact]
    public async Task Err_page_shows_the_message_and_goes_on_with_fzw123_as_ampersand()
    {
        // The errurl carries fzw123 where the target URL has an ampersand, so x=1fzw123y=2 must
        // show up as x=1&amp;y=2, the HTML-encoded ampersand in the page's forward URL.
        string page = await new Site().Get("err.aspx?err=保存成功&errurl=/a.aspx?x=1fzw123y=2");
        Assert.Contains("保存成功", page);
        Assert.Contains("url=/a.aspx?x=1&amp;y=2", page);
    }

    [Fact]
    public async Task List_shows_15_a_page_newest_first_with_page_and_row_links()
    {
        // The table is emptied so the 16 rows below are the only tests, which makes the split
        // exact: 15 a page, newest first, gives test-16 down to test-2 on page 1 and test-1 alone
        // on page 2.
        Db.Run("delete from sl_Love_test");
        int first = Db.Id("insert into sl_Love_test (u1) values ('test-1')");
        for (int i = 2; i <= 16; i++) Db.Run("insert into sl_Love_test (u1) values (@p0)", "test-" + i);
        var site = new Site();
        string page1 = await site.Get("admin/LoveTest.aspx");
        Assert.Contains(">test-16<", page1);
        // The closing bracket keeps ">test-1<" from matching test-10 to test-16.
        Assert.DoesNotContain(">test-1<", page1);
        Assert.Contains("href='LoveTest.aspx?page=2'", page1);
        Assert.Contains("href=\"LoveTest_add.aspx\"", page1);
        string page2 = await site.Get("admin/LoveTest.aspx?page=2");
        Assert.Contains(">test-1<", page2);
        Assert.DoesNotContain(">test-2<", page2);
        // Each link is matched up to its closing quote, so the first id cannot match a longer id
        // that starts with the same digits.
        foreach (string link in new[] { "LoveTest_add.aspx?type=edit&id=", "LoveTest_add.aspx?type=del&id=", "LoveTest_w.aspx?id=", "LoveTest_h.aspx?id=" })
            Assert.Contains(link + first + "\"", page2);
    }

    [Fact]
    public async Task Add_edit_and_delete_a_test_with_its_questions_and_results()
    {
        var site = new Site();
        // TextBox4 holds the value that the edit check below reads back as kechengbianhao.
        await site.PostBack("admin/LoveTest_add.aspx", new() { ["TextBox1"] = "It's you", ["TextBox2"] = "内容", ["TextBox3"] = "many", ["TextBox4"] = "7" });
        Assert.Equal("/admin/err.aspx?err=添加心理测评成功！&errurl=LoveTest.aspx", site.Location);
        Assert.Contains("url=LoveTest.aspx", await site.Get(site.Location));
        // The apostrophe is doubled for the SQL literal; the site has to store "It's you"
        // unchanged for this lookup to find the row.
        int id = (int)Db.Run("select id from sl_Love_test where u1='It''s you' order by id desc limit 1");
        Assert.Equal(0, Db.Run("select n_read from sl_Love_test where id=@p0", id));
        Assert.Contains(">It's you<", await site.Get("admin/LoveTest.aspx"));

        // Only the name is posted; the other fields come from the edit form the page filled in, so
        // kechengbianhao must still be 7 afterwards.
        await site.PostBack("admin/LoveTest_add.aspx?type=edit&id=" + id, new() { ["TextBox1"] = "改名" });
        Assert.Equal("/admin/err.aspx?err=修改心理测评成功！&errurl=LoveTest.aspx", site.Location);
        Assert.Equal("改名", Db.Run("select u1 from sl_Love_test where id=@p0", id));
        Assert.Equal(7, Db.Run("select kechengbianhao from sl_Love_test where id=@p0", id));

        // One question and one result hang off the test by its id as text, and deleting the test
        // must remove both.
        Db.Run("insert into sl_Love_test_w (u1, u2) values (@p0, 'q')", id.ToString());
        Db.Run("insert into sl_Love_test_h (u1, u2) values (@p0, 'h')", id.ToString());
        await site.Get("admin/LoveTest_add.aspx?type=del&id=" + id);
        Assert.Equal("/admin/err.aspx?err=删除心理测评成功！&errurl=LoveTest.aspx", site.Location);
        Assert.Equal(0, Db.Count("sl_Love_test", "id=@p0", id));
        Assert.Equal(0, Db.Count("sl_Love_test_w", "u1=@p0", id.ToString()));
        Assert.Equal(0, Db.Count("sl_Love_test_h", "u1=@p0", id.ToString()));
    }

    [Theory]
    [InlineData("LoveTest_w", "sl_Love_test_w")]
    [InlineData("LoveTest_h", "sl_Love_test_h")]
    public async Task Questions_and_results_of_a_test_page_by_15_keeping_the_test(string page, string table)
    {
        // Nothing is cleared here, because every row below belongs to this new test and the page
        // lists only that test's rows.
        int test = Db.Id("insert into sl_Love_test (u1) values ('paged')");
        int first = Db.Id($"insert into {table} (u1, u2) values (@p0, 'row-1')", test.ToString());
        for (int i = 2; i <= 16; i++) Db.Run($"insert into {table} (u1, u2) values (@p0, @p1)", test.ToString(), "row-" + i);
        var site = new Site();
        string page1 = await site.Get($"admin/{page}.aspx?id={test}");
        Assert.Contains($"href='{page}.aspx?id={test}&page=2'", page1);
        Assert.Contains($"href=\"{page}_add.aspx?id={test}\"", page1);
        string page2 = await site.Get($"admin/{page}.aspx?id={test}&page=2");
        Assert.Contains(">row-1<", page2);
        // row-16 is the newest row, so it stays on page 1 and page 2 holds only row-1.
        Assert.DoesNotContain(">row-16<", page2);
        Assert.Contains($"{page}_add.aspx?type=edit&id={first}\"", page2);
        Assert.Contains($"{page}_add.aspx?type=del&id={first}\"", page2);
    }

    [Fact]
    public async Task Add_edit_and_delete_questions()
    {
        int test = Db.Id("insert into sl_Love_test (u1) values ('questions')");
        var site = new Site();
        // RadioButtonList1 and TextBox6 end up in daan and u3, as the check after the edit shows.
        await site.PostBack($"admin/LoveTest_w_add.aspx?id={test}", new() { ["TextBox1"] = "你喜欢哪个？", ["RadioButtonList1"] = "C", ["TextBox6"] = "3" });
        Assert.Equal($"/admin/err.aspx?err=添加测试问题成功！&errurl=LoveTest_w.aspx?id={test}", site.Location);
        int q = (int)Db.Run("select id from sl_Love_test_w where u1=@p0 and daan='C'", test.ToString());

        // The edit URL carries only the question's id, yet the redirect must lead back to the
        // question list of its test.
        await site.PostBack($"admin/LoveTest_w_add.aspx?type=edit&id={q}", new() { ["TextBox1"] = "改过的问题" });
        Assert.Equal($"/admin/err.aspx?err=修改测试问题成功！&errurl=LoveTest_w.aspx?id={test}", site.Location);
        Assert.Equal(1L, Db.Count("sl_Love_test_w", "id=@p0 and u2='改过的问题' and daan='C' and u3='3'", q));

        int q2 = Db.Id("insert into sl_Love_test_w (u1, u2) values (@p0, 'second')", test.ToString());
        // Two ids are deleted at once as a comma-separated list; the referer becomes the errurl,
        // with its ampersand written as fzw123.
        await site.Get($"admin/LoveTest_w_add.aspx?type=del&id={q},{q2}", $"admin/LoveTest_w.aspx?id={test}&page=1");
        // EndsWith is used because the Location is absolute and starts with the site root.
        Assert.EndsWith($"err.aspx?err=删除爱情测试问题成功！&errurl={Site.Root}admin/LoveTest_w.aspx?id={test}fzw123page=1", site.Location);
        Assert.Equal(0, Db.Count("sl_Love_test_w", "u1=@p0", test.ToString()));
    }

    [Fact]
    public async Task Add_edit_and_delete_results()
    {
        int test = Db.Id("insert into sl_Love_test (u1) values ('results')");
        var site = new Site();
        await site.PostBack($"admin/LoveTest_h_add.aspx?id={test}", new() { ["TextBox1"] = "外向", ["TextBox2"] = "喜欢热闹" });
        Assert.Equal($"/admin/err.aspx?err=添加爱情测试答案成功！&errurl=LoveTest_h.aspx?id={test}", site.Location);
        int h = (int)Db.Run("select id from sl_Love_test_h where u1=@p0 and u2='外向' and u3='喜欢热闹'", test.ToString());

        await site.PostBack($"admin/LoveTest_h_add.aspx?type=edit&id={h}", new() { ["TextBox1"] = "内向" });
        Assert.Equal($"/admin/err.aspx?err=修改爱情测试答案成功！&errurl=LoveTest_h.aspx?id={test}", site.Location);
        Assert.Equal(1L, Db.Count("sl_Love_test_h", "id=@p0 and u2='内向' and u3='喜欢热闹'", h));

        // With a referer of the result list, the redirect goes back to that exact address.
        await site.Get($"admin/LoveTest_h_add.aspx?type=del&id={h}", $"admin/LoveTest_h.aspx?id={test}");
        Assert.EndsWith($"err.aspx?err=删除爱情测试答案成功！&errurl={Site.Root}admin/LoveTest_h.aspx?id={test}", site.Location);
        Assert.Equal(0, Db.Count("sl_Love_test_h", "id=@p0", h));
    }

    [Fact]
    public async Task Answers_of_a_question_and_of_question_0_for_a_non_numeric_number()
    {
        int q = Db.Id("insert into sl_Love_test_w (u2) values ('answered')");
        // The second answer belongs to question 0, which the page must show when the number is not
        // numeric.
        Db.Run("insert into sl_daan (timubianhao, neirong) values (@p0, 'answer-of-q'), (0, 'answer-of-0')", q);
        var site = new Site();
        string page = await site.Get($"admin/daan_table.aspx?timubianhao={q}");
        Assert.Contains(">answer-of-q<", page);
        Assert.Contains($"href=\"daan_table_add.aspx?timubianhao={q}\"", page);
        // "abc" cannot be read as a number, so the page lists question 0's answers and none of
        // q's.
        string zero = await site.Get("admin/daan_table.aspx?timubianhao=abc");
        Assert.Contains(">answer-of-0<", zero);
        Assert.DoesNotContain(">answer-of-q<", zero);
    }

    [Fact]
    public async Task Add_edit_and_delete_answers()
    {
        int q = Db.Id("insert into sl_Love_test_w (u2) values ('with answers')");
        var site = new Site();
        await site.PostBack($"admin/daan_table_add.aspx?timubianhao={q}", new() { ["xuhao"] = "1", ["neirong"] = "答案一", ["zhengque"] = "是" });
        Assert.Equal($"/admin/err.aspx?err=添加答案成功！&errurl=daan_table.aspx?timubianhao={q}", site.Location);
        int a = (int)Db.Run("select id from sl_daan where timubianhao=@p0 and neirong='答案一' and zhengque='是'", q);

        // The edit URL carries both the answer's id and its question, and the redirect returns to
        // that question's answers.
        await site.PostBack($"admin/daan_table_add.aspx?type=edit&id={a}&timubianhao={q}", new() { ["neirong"] = "答案二" });
        Assert.Equal($"/admin/err.aspx?err=修改答案成功！&errurl=daan_table.aspx?timubianhao={q}", site.Location);
        // Only neirong was posted, so zhengque and xuhao must keep the values from the add.
        Assert.Equal(1L, Db.Count("sl_daan", "id=@p0 and neirong='答案二' and zhengque='是' and xuhao='1'", a));

        int a2 = Db.Id("insert into sl_daan (timubianhao, neirong) values (@p0, 'other')", q);
        // Without a referer the redirect is built from timubianhao; the comma-separated ids remove
        // both answers.
        await site.Get($"admin/daan_table_add.aspx?type=del&id={a},{a2}&timubianhao={q}");
        Assert.Equal($"/admin/err.aspx?err=删除答案成功！&errurl=daan_table.aspx?timubianhao={q}", site.Location);
        Assert.Equal(0, Db.Count("sl_daan", "timubianhao=@p0", q));
    }
}
