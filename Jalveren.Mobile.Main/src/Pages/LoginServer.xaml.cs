/*
 * Signs a user in against the server, then downloads their data while a progress bar follows the
 * sync. The constructor subscribes to the sync's progress messages, wires the buttons and fills
 * the endpoint field. Tapping the image turns the form into an endpoint editor: Save stores the
 * address in the app properties, and Cancel leaves the stored address unchanged. Login checks
 * connectivity and calls LoginToServer with the mobile number, PIN and endpoint. On success it
 * sets the logged-in flag, runs the sync, fills the bar and broadcasts the Surveys menu message.
 */
using Jalveren.Core.Mobile;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalveren.Mobile.Main.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginServer : ContentPage
    {
        public LoginServer()
        {
            InitializeComponent();
            // Subscribing in the constructor means progress messages published during a later sync
            // already reach this page.
            SyncPageMessaging();

            btnLogin.Clicked += BtnLogin_Clicked;
            btnSave.Clicked += BtnSave_Clicked;
            btnCancel.Clicked += BtnCancel_Clicked;

            // In its first state the page shows the login form, and the endpoint editor and
            // progress bar stay hidden until needed.
            txtMobile.IsVisible = true;
            txtMobilelabel.IsVisible = true;
            btnSave.IsVisible = false;
            btnCancel.IsVisible = false;

            progress.IsVisible = false;
            serverlabel.IsVisible = false;
            txtEndpoint.IsVisible = false;

            // The endpoint last saved with Save, else the default.
            txtEndpoint.Text = Application.Current.Properties.TryGetValue("endpoint", out var endpoint) ? (string)endpoint : "https://surveyapi.example ";

            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += TapImage_Tapped;
            img.GestureRecognizers.Add(tapGestureRecognizer);
        }

        void BtnCancel_Clicked(object sender, EventArgs e)
        {
            // Leaves without writing the endpoint, so the stored value is kept.
            MessagingCenter.Send(new MessageInfo(), Mobile.Main.Viewmodels.MenuType.Surveys.ToString());
        }

        void BtnSave_Clicked(object sender, EventArgs e)
        {
            // Saved under the same endpoint key that the constructor reads, so the next
            // LoginServer page starts with this address.
            Application.Current.Properties["endpoint"] = txtEndpoint.Text;
            MessagingCenter.Send(new MessageInfo(), Mobile.Main.Viewmodels.MenuType.Surveys.ToString());
        }

        /// <summary>
        /// Switches to endpoint-edit mode by hiding every login control and the image itself; no
        /// handler on this page brings the login controls back.
        /// </summary>
        void TapImage_Tapped(object sender, EventArgs e)
        {
            serverlabel.IsVisible = true;
            txtEndpoint.IsVisible = true;
            txtMobile.IsVisible = false;
            txtMobilelabel.IsVisible = false;
            btnLogin.IsVisible = false;
            btnSave.IsVisible = true;
            btnCancel.IsVisible = true;
            txtPinlabel.IsVisible = false;
            txtPin.IsVisible = false;
            img.IsVisible = false;
        }


        private async void BtnLogin_Clicked(object sender, EventArgs e)
        {
            progress.IsVisible = true;
            btnLogin.IsEnabled = false;
            btnLogin.Text = "Please Wait...";

            // Without a connection it alerts and restores the button before any server call.
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                await this.DisplayAlert("Internet Connection", "Please check your internet connection and try again", "OK");
                btnLogin.IsEnabled = true;
                btnLogin.Text = "Login";
                return;
            }

            var result =await MobileSettingsServiceM.LoginToServer(txtMobile.Text, txtPin.Text, txtEndpoint.Text);

            // On failure only the first entry of FailMessages is shown, and the button is reset
            // for another attempt.
            if (result.Status == OperationStatus.Fail)
            {
                var msg = result.FailMessages[0];
                await this.DisplayAlert("wrong username or pin", msg, "OK");
                btnLogin.IsEnabled = true;
                btnLogin.Text = "Login";
                return;
            }
            

            // The logged-in flag is set as soon as the server accepts the credentials, before the
            // download starts.
            Application.Current.Properties["isloggedin"] = true;


            btnLogin.Text = "Downloading...";
            var res = await TriggerSync();

            // Moves the bar to full once the sync returns, whatever progress messages arrived
            // before.
            PullProgress("SyncComplete");

            MessagingCenter.Send(new MessageInfo(), Mobile.Main.Viewmodels.MenuType.Surveys.ToString());
        }


        /// <summary>
        /// Maps a progress message to a bar position by substring; for example "Unzip locations 3
        /// of 10" contains "Unzip locations" and animates to 0.7 over 250 ms. A message that
        /// matches none of the checks leaves the bar where it is. The update is posted to the main
        /// thread because it touches a view and callers may be on another thread.
        /// </summary>
        private void PullProgress(string message)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (message.Contains("Begin download"))
                {
                    progress.ProgressTo(0.1, 250, Easing.Linear);
                }
                if (message.Contains("Completed download"))
                {
                    progress.ProgressTo(0.4, 250, Easing.Linear);
                }
                if (message.Contains("Unzip client"))
                {
                    progress.ProgressTo(0.5, 250, Easing.Linear);
                }
                if (message.Contains("Unzip locations"))
                {
                    progress.ProgressTo(0.7, 250, Easing.Linear);
                }
                if (message.Contains("Unzip respondents"))
                {
                    progress.ProgressTo(0.9, 250, Easing.Linear);
                }
                if (message.Contains("SyncComplete"))
                {
                    progress.ProgressTo(1, 250, Easing.Linear);
                }

            });
        }

        /// <summary>
        /// Runs SyncUtilityM.TriggerSync on a worker task and waits for its Result there, so the UI
        /// thread is not held. It returns "ok" once the sync finishes, and an exception from the
        /// sync is rethrown when the outer task is awaited.
        /// </summary>
        private async Task<string> TriggerSync()
        {
            await Task.Factory.StartNew(() =>
            {
                var res =  SyncUtilityM.TriggerSync().Result;
            });
            return "ok";
        }

        private void SyncPageMessaging()
        {

            MessagingCenter.Subscribe<ProgressInfo>(this, "progress", (ProgressInfo arg) =>
            {

                // Formats counted steps as "<Message> <done> of <total>", for example "Unzip
                // client 2 of 5", so the substring checks in PullProgress still match.
                string msg = string.Format("{0} {1} of {2}", arg.Message, arg.NoCompleted, arg.TotalNo);
                Progress(msg);
            }, null);
            MessagingCenter.Subscribe<string>(this, "progressmessage", (string arg) =>
            {

                // Plain-text progress goes straight into the same bar mapping.
                Progress(arg);
            }, null);

        }

        private void Progress(string message)
        {
            PullProgress(message);
        }



    }
}
