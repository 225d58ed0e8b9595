using System;
using Jalveren.Mobile.Main.Viewmodels;
using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Pages.Settings
{
    /// <summary>
    /// Account page reached from the menu: each button asks RootPage, by message, for one of the
    /// settings and utility pages.
    /// </summary>
    public partial class SettingsOptions : ContentPage
    {
        public SettingsOptions()
        {
            InitializeComponent();

            btnChangePin.Clicked += BtnChangePin_Clicked;
            btnViewRoutes.Clicked += BtnViewRoutes_Clicked;
            btnAddLocation.Clicked += BtnAddLocation_Clicked;
            btnAddRespondent.Clicked += BtnAddRespondent_Clicked;
        }

        void BtnChangePin_Clicked(object sender, EventArgs e)
        {
            MessagingCenter.Send(new MessageInfo(), MenuType.SettingsChangePW.ToString());
        }

        void BtnViewRoutes_Clicked(object sender, EventArgs e)
        {
            MessagingCenter.Send(new MessageInfo(), MenuType.ViewRoutes.ToString());
        }

        void BtnAddLocation_Clicked(object sender, EventArgs e)
        {
            MessagingCenter.Send(new MessageInfo(), MenuType.AddLocationSelectParent.ToString());
        }

        void BtnAddRespondent_Clicked(object sender, EventArgs e)
        {
            MessagingCenter.Send(new MessageInfo(), MenuType.AddRespondentSelectLocation.ToString());
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true keeps the app open; the Home message does the navigation instead.
            MessagingCenter.Send(new MessageInfo(), MenuType.Home.ToString());
            return true;
        }
    }
}
