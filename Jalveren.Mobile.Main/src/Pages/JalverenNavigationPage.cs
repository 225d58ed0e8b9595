/*
 * Gives every navigation page the same fixed bar colours, whether it is built with a root page or
 * empty.
 */
using Xamarin.Forms;


namespace Jalveren.Mobile.Main.Pages
{
    public class JalverenNavigationPage : NavigationPage
    {
        public JalverenNavigationPage(Page root) : base(root)
        {
            this.Init();
        }

        public JalverenNavigationPage()
        {
            this.Init();
        }

        /// <summary>
        /// Both constructors call this after the base constructor has run.
        /// </summary>
        void Init()
        {
            this.BarBackgroundColor = Color.FromHex("#03A9F4");
            this.BarTextColor = Color.White;
        }
    }
}
