/*
 * Lists the respondents for one location through a LocationRespondentsViewModel built from the
 * given id.
 */
using System;

using Jalveren.Core.Mobile;
using Jalveren.Mobile.Main.Viewmodels;

using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Pages
{
    public partial class LocationRespondents : ContentPage
    {
        public LocationRespondents(Guid locationId)
        {
            InitializeComponent();

            var vm = new LocationRespondentsViewModel(locationId);

            BindingContext = vm;

        }

        protected override bool OnBackButtonPressed()
        {
            MessagingCenter.Send<MessageInfo>(new MessageInfo()
            {
            }, MenuType.Utility.ToString());
            // Returning true cancels the default back navigation and leaves the routing to the
            // subscriber.
            return true;
        }

    }
}
