/*
 * Builds the side menu: a fixed list of six entries, each pairing a title and icon with a
 * MenuType, bound to the list view. Selecting an entry clears the selection and asks the root page
 * to navigate to that entry's menu type.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Jalveren.Mobile.Main.Viewmodels;
using Jalveren.Core.Mobile;

namespace Jalveren.Mobile.Main.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPage : ContentPage
    {
        List<HomeMenuItem> menuItems;
        RootPage root;
        public MenuPage(RootPage root)
        {
            this.root = root;
            InitializeComponent();

            BackgroundColor = Color.FromHex("#03A9F4");
            ListViewMenu.BackgroundColor = Color.FromHex("#F5F5F5");

            // The binding context supplies the title, subtitle and icon that the page's bindings
            // show.
            BindingContext = new ViewModelBaseWithCommonProperties { Title = "Jalveren",Subtitle= "Jalveren",Icon="ic_view_headline_white_24dp.png" };

            // The History entry maps to MenuType.Home and the Account entry to SettingsOptions, so
            // the titles and menu types do not match one to one.
            menuItems = new List<HomeMenuItem>
                 {

                    new HomeMenuItem () {Title = "Surveys", MenuType =MenuType.Surveys,
                        Icon="survey.png"
                    },

                    new HomeMenuItem () {Title = "Account", MenuType =MenuType.SettingsOptions,
                       Icon="user.png"
                    },
                    new HomeMenuItem () {Title = "History", MenuType =MenuType.Home,
                        Icon="history.png"
                     },
                    new HomeMenuItem (){Title = "Tasks", MenuType =MenuType.Tasks,
                        Icon="task.png"
                    },
                    new HomeMenuItem () {Title = "Sync", MenuType =MenuType.Sync,
                        Icon="sync.png"
                     },

                    new HomeMenuItem () {Title = "Logout", MenuType =MenuType.Logout,
                        Icon="logout.png"
                     },

                 };

            ListViewMenu.ItemsSource = menuItems;
            ListViewMenu.ItemSelected += (sender, e) =>
            {
                // Clearing the selection below raises ItemSelected again with no item, and this
                // check ignores that second event.
                if (ListViewMenu.SelectedItem == null)
                        return;

                var input = ((HomeMenuItem)e.SelectedItem).MenuType;
                    // Clearing the selection lets the same entry be chosen again later.
                    ListViewMenu.SelectedItem = null;
                    root.NavigateAsync(input);

            };
        }
    }
}
