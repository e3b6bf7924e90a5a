/*
 * Checks the admin chapter (sl_zhang) and section (sl_zhangjie) pages through Site. Each test
 * starts from a new course made by Course, so its rows never mix with another test's. The list
 * tests pin the order of rows and the add, edit and delete links, each of which carries
 * kechengbianhao so the pages return to the same course. The form tests pin the redirect messages
 * and the stored columns, including that edits keep the fields they don't post.
 */
using Xunit;

/// <summary>The chapters and sections of a course.</summary>
public class CourseTests
{
    /// <summary>
    /// Inserts a free course and returns its new id, which the tests use as kechengbianhao.
    /// </summary>
    static int Course() => Db.Id("insert into sl_kecheng (kechengming, jiage) values ('course', 0)");

    [Fact]
    public async Task Chapters_list_by_paixu_desc_then_id_with_links()
    {
        int k = Course();
        int low = Db.Id("insert into sl_zhang (kechengbianhao, zhangming, paixu) values (@p0, 'low', 1)", k);
        // high-a and high-b share paixu 5 and are added after low (paixu 1). They must list first,
        // in insert order, so chapters sort by paixu descending with id breaking ties.
        Db.Run("insert into sl_zhang (kechengbianhao, zhangming, paixu) values (@p0, 'high-a', 5), (@p0, 'high-b', 5)", k);
        string page = await new Site().Get($"admin/zhang.aspx?kechengbianhao={k}");
        // IndexOf gives -1 for a missing name. Requiring a > 0 together with a < b < c proves all
        // three are present and in order.
        int a = page.IndexOf(">high-a<"), b = page.IndexOf(">high-b<"), c = page.IndexOf(">low<");
        Assert.True(a > 0 && a < b && b < c, "high-a, high-b, low");
        Assert.Contains($"href=\"zhang_add.aspx?kechengbianhao={k}\"", page);
        Assert.Contains($"href=\"jie.aspx?kechengbianhao={k}\"", page);
        Assert.Contains($"zhang_add.aspx?type=edit&id={low}&kechengbianhao={k}\"", page);
        Assert.Contains($"zhang_add.aspx?type=del&id={low}&kechengbianhao={k}\"", page);
    }

    [Fact]
    public async Task Add_edit_and_delete_chapters_two_at_once()
    {
        int k = Course();
        var site = new Site();
        await site.PostBack($"admin/zhang_add.aspx?kechengbianhao={k}", new() { ["zhangming"] = "第一章", ["jiage"] = "10.5", ["paixu"] = "1" });
        Assert.Equal($"/admin/err.aspx?err=添加章成功！&errurl=zhang.aspx?kechengbianhao={k}", site.Location);
        // Finding the row by jiage=10.5 shows the chapter form stores the price with its decimals.
        int z = (int)Db.Run("select id from sl_zhang where kechengbianhao=@p0 and zhangming='第一章' and jiage=10.5", k);

        // Only zhangming is posted. The count afterwards shows jiage 10.5 and paixu 1 kept their
        // saved values.
        await site.PostBack($"admin/zhang_add.aspx?type=edit&id={z}&kechengbianhao={k}", new() { ["zhangming"] = "第1章" });
        Assert.Equal($"/admin/err.aspx?err=修改章成功！&errurl=zhang.aspx?kechengbianhao={k}", site.Location);
        Assert.Equal(1L, Db.Count("sl_zhang", "id=@p0 and zhangming='第1章' and jiage=10.5 and paixu=1", z));

        int z2 = Db.Id("insert into sl_zhang (kechengbianhao, zhangming) values (@p0, 'second')", k);
        // id may carry several ids separated by commas: z,z2 deletes both chapters in one request,
        // leaving none for the course.
        await site.Get($"admin/zhang_add.aspx?type=del&id={z},{z2}&kechengbianhao={k}");
        Assert.Equal($"/admin/err.aspx?err=删除章成功！&errurl=zhang.aspx?kechengbianhao={k}", site.Location);
        Assert.Equal(0, Db.Count("sl_zhang", "kechengbianhao=@p0", k));
    }

    [Fact]
    public async Task Sections_of_a_course_list_with_links()
    {
        int k = Course();
        int s = Db.Id("insert into sl_zhangjie (kechengbianhao, jieming, paixu) values (@p0, 'section-a', 1)", k);
        // section-b belongs to course k + 1000000. Its absence shows the list keeps to the course
        // in kechengbianhao.
        Db.Run("insert into sl_zhangjie (kechengbianhao, jieming, paixu) values (@p0, 'section-b', 2)", k + 1000000);
        string page = await new Site().Get($"admin/jie.aspx?kechengbianhao={k}");
        Assert.Contains(">section-a<", page);
        Assert.DoesNotContain(">section-b<", page);
        Assert.Contains($"href=\"jie_add.aspx?kechengbianhao={k}\"", page);
        Assert.Contains($"jie_add.aspx?type=edit&id={s}&kechengbianhao={k}\"", page);
        Assert.Contains($"jie_add.aspx?type=del&id={s}&kechengbianhao={k}\"", page);
    }

    [Fact]
    public async Task Add_a_section_under_a_chapter_edit_it_and_delete_it_with_its_video()
    {
        int k = Course();
        Db.Run("insert into sl_zhang (kechengbianhao, zhangming) values (@p0, 'one')", k);
        int z = Db.Id("insert into sl_zhang (kechengbianhao, zhangming) values (@p0, 'two')", k);
        var site = new Site();
        string form = await site.Get($"admin/jie_add.aspx?kechengbianhao={k}");
        // The chapter dropdown opens with a 请选择章 entry of value 0, ahead of the course's chapters.
        Assert.Contains("<option value=\"0\">请选择章</option>", form);
        await site.Post($"admin/jie_add.aspx?kechengbianhao={k}", form, new()
        {
            ["zhangbianhao"] = z.ToString(), ["jieming"] = "第一节", ["jiage"] = "5", ["shipindizhi"] = $"/upload/{k}.mp4",
            ["bofangqi"] = "mediaplayer", ["renqi"] = "0", ["paixu"] = "1",
        });
        Assert.Equal($"/admin/err.aspx?err=添加节成功！&errurl=jie.aspx?kechengbianhao={k}", site.Location);
        int s = (int)Db.Run("select id from sl_zhangjie where kechengbianhao=@p0 and zhangbianhao=@p1 and bofangqi='mediaplayer'", k, z);

        string edit = await site.Get($"admin/jie_add.aspx?type=edit&id={s}&kechengbianhao={k}");
        // The edit form preselects the saved chapter, two, rather than the first chapter, one.
        Assert.Contains($"<option selected=\"selected\" value=\"{z}\">two</option>", edit);
        await site.Post($"admin/jie_add.aspx?type=edit&id={s}&kechengbianhao={k}", edit, new() { ["jieming"] = "第1节" });
        Assert.Equal($"/admin/err.aspx?err=修改节成功！&errurl=jie.aspx?kechengbianhao={k}", site.Location);
        Assert.Equal(1L, Db.Count("sl_zhangjie", "id=@p0 and jieming='第1节' and zhangbianhao=@p1 and jiage=5", s, z));

        // Four directories above the test binary is taken as the site root, where the section's
        // shipindizhi of /upload/{k}.mp4 resolves. The file is written there so the delete can be
        // seen removing it.
        string root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
        Directory.CreateDirectory(Path.Combine(root, "upload"));
        string video = Path.Combine(root, "upload", k + ".mp4");
        File.WriteAllText(video, "video");
        await site.Get($"admin/jie_add.aspx?type=del&id={s}&kechengbianhao={k}");
        Assert.Equal($"/admin/err.aspx?err=删除节成功！&errurl=jie.aspx?kechengbianhao={k}", site.Location);
        Assert.Equal(0, Db.Count("sl_zhangjie", "id=@p0", s));
        // Deleting the section removes both its row and its video file.
        Assert.False(File.Exists(video));
    }
}
