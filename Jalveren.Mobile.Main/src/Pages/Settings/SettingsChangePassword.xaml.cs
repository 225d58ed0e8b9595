/*
 * Runs the change-password screen. The view model comes from a shared accessor and becomes the
 * binding context, and the button handler passes the three entry fields to the view model's static
 * update call. Connectivity is checked before that call is made. On success the session flag is
 * cleared and a message sent under the Home key. Navigation happens only through MessagingCenter
 * keys, not by pushing or popping pages.
 */
using Jalveren.Core.Mobile;
using Jalveren.Core.Mobile.ViewModels;
using Jalveren.Mobile.Main.Viewmodels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Connectivity;

namespace Jalveren.Mobile.Main.Pages.Settings
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SettingsChangePassword : ContentPage
    {
        public SettingsChangePassword()
        {
            InitializeComponent();
            Load();
            
        }

        /// <summary>
        /// Runs from the constructor after InitializeComponent, because btnChangePW exists only
        /// once the XAML is loaded.
        /// </summary>
        private void Load()
        {
            var vm = ChangePasswordViewModel.getViewModel();
            this.BindingContext = vm;
            btnChangePW.Clicked += BtnChangePW_Clicked;
        }

        private async void BtnChangePW_Clicked(object sender, System.EventArgs e)
        {
            // With no connection the update is never attempted; the user sees an alert and stays
            // on the page.
            if(!CrossConnectivity.Current.IsConnected)
            {
                await DisplayAlert("Connectivity", "Failed to detect internet connectivity,unable to change password at this moment", "OK");
                return;
            }
            OperationResult<JalverenMobileSettingsFlat> operationResult= await ChangePasswordViewModel.attemptUpdatePassword(txtMobile.Text, txtExistingPin.Text, txtNewPin.Text);
            
            // Only the first failure message is shown, even when the result carries several.
            if(operationResult.Status==OperationStatus.Fail)
            {
                string s = operationResult.FailMessages[0];
                await DisplayAlert("Invalid Pin Change", s, "OK");
                return;
            }
            
            await DisplayAlert("Password changed", "Password has been changed, you will now be logged out.", "OK");
            // Clearing this flag logs the user out for the rest of the app; the Home message then
            // takes them away from this page.
            Application.Current.Properties["isloggedin"] = false;

            MessagingCenter.Send(new MessageInfo(), MenuType.Home.ToString());
        }

        /// <summary>
        /// Returning true consumes the hardware back press, so the page is left only by sending the
        /// SettingsOptions message.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            MessagingCenter.Send(new MessageInfo(), MenuType.SettingsOptions.ToString());
            return true;

        }
    }
}
