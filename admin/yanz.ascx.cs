/// <summary>
/// The control that each admin page holds as Yanz1 (admin/yanz.ascx).
/// </summary>
public partial class admin_yanz : System.Web.UI.UserControl
{
}
