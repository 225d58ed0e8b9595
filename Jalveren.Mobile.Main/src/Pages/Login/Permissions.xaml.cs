/*
 * Each time this page appears, it asks the platform for the permissions given at construction on a
 * background task, then sends a Home menu message.
 */
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Jalveren.Mobile.Main.Viewmodels;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Pages.Login
{
    public partial class Permissions : ContentPage
    {
        private Permission[] _permissionToEnable;
        public Permissions(Permission[] permissionToEnable)
        {
            InitializeComponent();
            _permissionToEnable = permissionToEnable;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            RunPermissionChecks();
        }

        private void RunPermissionChecks()
        {
            // The request runs on a separate task that is not awaited, so the message below is
            // sent at once rather than after the user answers.
            Task.Factory.StartNew(() =>
            {

                var result = CrossPermissions.Current.RequestPermissionsAsync(_permissionToEnable).Result;
            });
            MessagingCenter.Send(new MessageInfo(), MenuType.Home.ToString());

        }

    }
}
