/*
 * Drives the admin configuration-type pages, the RSS list and the three-level picker over HTTP
 * through Site, seeding and checking rows directly through Db. Most tests clear or seed the tables
 * they read, so leftovers from earlier runs don't change what a page lists. The picker test
 * instead hangs its rows under a fresh root. The assertions pin exact markup, link formats and
 * redirect locations. A change to a page's HTML or its query-string layout has to be matched here.
 */
using Xunit;

/// <summary>Configuration types, the RSS list and the three-level picker.</summary>
public class ConfigTests
{
    [Fact]
    public async Task Types_list_search_and_open_a_childless_type_for_editing()
    {
        // Clearing sl_peizhi leaves only the two top-level types seeded here (classid 0) plus the
        // 41 children of 颜色, so the lists below are fully known.
        Db.Run("delete from sl_peizhi");
        int top = Db.Id("insert into sl_peizhi (u1, classid) values ('颜色', 0)");
        int empty = Db.Id("insert into sl_peizhi (u1, classid) values ('尺寸', 0)");
        // Adds 41 children, red-1 to red-41, enough to spill onto a second page. red-41 shows on
        // page 1 and red-1 on page 2, so the child list runs newest first.
        Db.Run("insert into sl_peizhi (u1, classid) select 'red-' || g, @p0 from generate_series(1, 41) g", top);
        var site = new Site();
        string list = await site.Get("admin/peizhi_table.aspx");
        // A type with classid 0 shows 顶级 as its parent. Its row links to its children and to its
        // edit form, and the add link carries classid=0.
        Assert.Contains("<td>颜色</td><td>顶级</td>", list);
        Assert.Contains($"href=\"peizhi_table.aspx?classid={top}\"", list);
        Assert.Contains($"peizhi_table_add.aspx?type=edit&id={top}\"", list);
        Assert.Contains("href=\"peizhi_table_add.aspx?classid=0\"", list);

        string children = await site.Get($"admin/peizhi_table.aspx?classid={top}");
        Assert.Contains("<td>red-41</td><td>颜色</td>", children);
        // Page links are single-quoted and keep the empty key, as page_list writes them after
        // putting the page number in place of $page$.
        Assert.Contains($"href='peizhi_table.aspx?classid={top}&key=&page=2'", children);
        Assert.Contains("<td>red-1</td>", await site.Get($"admin/peizhi_table.aspx?classid={top}&key=&page=2"));

        // A search posts TextBox1 and redirects back to the same list with key in the query
        // string. red-4 matches red-41 but not red-5, so the search finds the key inside a name
        // rather than matching the whole name.
        await site.Post($"admin/peizhi_table.aspx?classid={top}", children, new() { ["TextBox1"] = "red-4" });
        Assert.Equal($"/admin/peizhi_table.aspx?classid={top}&key=red-4", site.Location);
        string found = await site.Get(site.Location);
        Assert.Contains(">red-41<", found);
        Assert.DoesNotContain(">red-5<", found);

        // A type with no children gets no empty list: the page redirects straight to that type's
        // edit form.
        await site.Get($"admin/peizhi_table.aspx?classid={empty}");
        Assert.Equal($"/admin/peizhi_table_add.aspx?type=edit&id={empty}", site.Location);
    }

    [Fact]
    public async Task Add_a_type_and_a_child_edit_it_and_delete_the_type_with_its_children()
    {
        // The test needs a 单选 row with classid 155 in sl_Parameter. It is inserted only when none
        // exists, so repeated runs don't add duplicates.
        if (Db.Count("sl_Parameter", "classid=155") == 0) Db.Run("insert into sl_Parameter (u1, classid) values ('单选', 155)");
        var site = new Site();
        // With no classid, and with classid 0, the form shows RadioButtonList2 and hides
        // RadioButtonList1. The value posted in RadioButtonList2 is stored in leixing.
        Assert.Contains("RadioButtonList2", await site.Get("admin/peizhi_table_add.aspx"));
        string topForm = await site.Get("admin/peizhi_table_add.aspx?classid=0");
        Assert.Contains("RadioButtonList2", topForm);
        Assert.DoesNotContain("RadioButtonList1", topForm);
        await site.Post("admin/peizhi_table_add.aspx?classid=0", topForm, new() { ["TextBox1"] = "材质", ["TextBox2"] = "1", ["RadioButtonList2"] = "单选" });
        Assert.Equal("/admin/err.aspx?err=增加类型成功！马上跳转到类型增加页！&errurl=peizhi_table_add.aspx?classid=0", site.Location);
        // order by id desc limit 1 takes the newest 材质 row, since earlier runs may have left
        // others with the same name.
        int top = (int)Db.Run("select id from sl_peizhi where u1='材质' and classid=0 and leixing='单选' order by id desc limit 1");

        // Choosing a top-level type in DropDownList1 answers with the form itself, now switched to
        // the child layout: RadioButtonList1 shown, RadioButtonList2 gone.
        string switched = await site.Post("admin/peizhi_table_add.aspx?classid=0", await site.Get("admin/peizhi_table_add.aspx?classid=0"), new() { ["DropDownList1"] = top.ToString() }, null);
        Assert.Contains("RadioButtonList1", switched);
        Assert.DoesNotContain("RadioButtonList2", switched);

        string childForm = await site.Get($"admin/peizhi_table_add.aspx?classid={top}");
        // A child form preselects 文本框. Posting only TextBox1 therefore stores 文本框 in u2.
        Assert.Contains("value=\"文本框\" checked=\"checked\"", childForm);
        await site.Post($"admin/peizhi_table_add.aspx?classid={top}", childForm, new() { ["TextBox1"] = "棉" });
        Assert.Equal($"/admin/err.aspx?err=增加类型成功！马上跳转到类型增加页！&errurl=peizhi_table_add.aspx?classid={top}", site.Location);
        int child = (int)Db.Run("select id from sl_peizhi where u1='棉' and classid=@p0 and u2='文本框'", top);

        // The edit changes u1 only. classid and u2 keep their values, and the redirect returns to
        // the parent's list.
        await site.PostBack($"admin/peizhi_table_add.aspx?type=edit&id={child}", new() { ["TextBox1"] = "麻" });
        Assert.Equal($"/admin/err.aspx?err=修改类型成功！马上跳转到类型页面！&errurl=peizhi_table.aspx?classid={top}", site.Location);
        Assert.Equal(1L, Db.Count("sl_peizhi", "id=@p0 and u1='麻' and classid=@p1 and u2='文本框'", child, top));

        // Deleting a top-level type also removes its children: no row remains with that id, nor
        // with it as classid.
        await site.Get($"admin/peizhi_table_add.aspx?type=del&id={top}");
        Assert.Equal("/admin/err.aspx?err=删除类型成功！马上跳转到类型页面！&errurl=peizhi_table.aspx", site.Location);
        Assert.Equal(0, Db.Count("sl_peizhi", "id=@p0 or classid=@p0", top));
    }

    [Fact]
    public async Task Rss_list_pages_and_a_non_numeric_page_shows_page_1()
    {
        // With 16 feeds, page 2 holds feed-1 but not feed-16. So the list runs newest first and a
        // page holds at most 15 rows.
        Db.Run("delete from sl_rss");
        Db.Run("insert into sl_rss (u1) select 'feed-' || g from generate_series(1, 16) g");
        var site = new Site();
        string page2 = await site.Get("admin/rss_table.aspx?page=2");
        Assert.Contains(">feed-1<", page2);
        Assert.DoesNotContain(">feed-16<", page2);
        // A non-numeric page falls back to page 1, which shows feed-16 and links to page 2.
        string bad = await site.Get("admin/rss_table.aspx?page=x");
        Assert.Contains(">feed-16<", bad);
        Assert.Contains("href='rss_table.aspx?page=2'", bad);
    }

    [Fact]
    public async Task Picker_refills_the_lower_levels_and_hands_A_B_C_to_the_parent_field()
    {
        // The picker opens at root, so A and E form the first list, the two B rows under A the
        // second, and C under the first B the third.
        int root = Db.Id("insert into sl_Parameter (u1, classid) values ('root', -1)");
        int a = Db.Id("insert into sl_Parameter (u1, classid) values ('A', @p0)", root);
        int b = Db.Id("insert into sl_Parameter (u1, classid) values ('B', @p0)", a);
        Db.Run("insert into sl_Parameter (u1, classid) values ('C', @p0)", b);
        // A second B under A, and a first-level E with no rows below it.
        Db.Run("insert into sl_Parameter (u1, classid) values ('B', @p0)", a);
        int e = Db.Id("insert into sl_Parameter (u1, classid) values ('E', @p0)", root);
        var site = new Site();
        string url = $"liandong3.aspx?type=add&classid={root}&textBox=field";
        string page = await site.Get(url);
        // Before any choice, the field gets each level's placeholder joined by "|": 请选择 for the
        // first, and 请选择上级 for the two levels that wait on a parent.
        Assert.Contains("getElementById('field').value='—请选择—|—请选择上级—|—请选择上级—'", page);

        // Choosing A refills both lower lists and takes their first entries. C appears only
        // because the first B, the one with C under it, is the one picked.
        string chosen = await site.Post(url, page, new() { ["DropDownList1"] = a.ToString() }, null);
        Assert.Contains("getElementById('field').value='A|B|C'", chosen);
        Assert.Contains(">B</option>", chosen);
        Assert.Contains(">C</option>", chosen);

        // Clearing the first level empties both lower lists.
        string cleared = await site.Post(url, chosen, new() { ["DropDownList1"] = "" }, null);
        Assert.DoesNotContain(">B</option>", cleared);
        Assert.DoesNotContain(">C</option>", cleared);

        // In edit mode, neirong A|B|C preselects each level by name. Where two B rows share the
        // name, the first one, b, is selected.
        string edit = await site.Get($"liandong3.aspx?type=edit&classid={root}&textBox=field&neirong=A|B|C");
        Assert.Contains("getElementById('field').value='A|B|C'", edit);
        Assert.Contains("<option selected=\"selected\" value=\"" + b + "\">B</option>", edit);
        // E has no children, so the lower levels stay empty and the field reads E||.
        Assert.Contains("getElementById('field').value='E||'", await site.Post(url, page, new() { ["DropDownList1"] = e.ToString() }, null));
    }
}
