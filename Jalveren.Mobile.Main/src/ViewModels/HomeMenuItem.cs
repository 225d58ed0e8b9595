/*
 * Holds the data for one home-menu entry; MenuType starts as About until a caller sets it.
 */
namespace Jalveren.Mobile.Main.Viewmodels
{
    public class HomeMenuItem
    {
        public HomeMenuItem()
        {
            MenuType = MenuType.About;
        }

        public int Id { get; set; }

        public string Title { get; set; }

        public string Details { get; set; }

        public string Icon { get; set; }

        public MenuType MenuType { get; set; }
    }
}
