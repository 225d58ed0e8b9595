/*
 * Lets a returning user unlock the app offline with a PIN typed on an on-screen keypad. Each digit
 * button appends its own label text to the PIN field, and the delete button empties that field.
 * Login compares the typed PIN with the PIN in the locally stored settings. On a match it marks
 * the app as logged in, broadcasts the Surveys menu message and records a login event; otherwise
 * it shows an alert and resets the field.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Jalveren.Core.Mobile;

namespace Jalveren.Mobile.Main.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginLocal : ContentPage
    {
        public LoginLocal()
        {

            
            InitializeComponent();
            // The PIN starts empty so the digits appended by the keypad handlers make up the whole
            // entry.
            txtPin.Text = "";

            txtWelcome.Text = "Welcome back, " + SurveyUIServices.GetScoutInfo().Name;
            
            btnLogin.Clicked += BtnLogin_Clicked;
            btnDelete.Clicked += BtnDelete_Clicked;
            btnNine.Clicked += BtnNine_Clicked;
            btnEight.Clicked += BtnEight_Clicked;
            btnSeven.Clicked += BtnSeven_Clicked;
            btnSix.Clicked += BtnSix_Clicked;
            btnFive.Clicked += BtnFive_Clicked;
            btnFour.Clicked += BtnFour_Clicked;
            btnThree.Clicked += BtnThree_Clicked;
            btnTwo.Clicked += BtnTwo_Clicked;
            btnOne.Clicked += BtnOne_Clicked;
            btnZero.Clicked += BtnZero_Clicked;
        }

        /// <summary>
        /// Each digit handler appends the button's displayed text, so the XAML labels decide which
        /// character is added; tapping One then Two gives "12".
        /// </summary>
        private void BtnZero_Clicked(object sender, EventArgs e)
        {
            txtPin.Text += btnZero.Text;
        }

        private void BtnOne_Clicked(object sender, EventArgs e)
        {
            txtPin.Text += btnOne.Text;
        }

        private void BtnTwo_Clicked(object sender, EventArgs e)
        {
            txtPin.Text += btnTwo.Text;
        }

        private void BtnThree_Clicked(object sender, EventArgs e)
        {
            txtPin.Text += btnThree.Text;
        }

        private void BtnFour_Clicked(object sender, EventArgs e)
        {
            txtPin.Text += btnFour.Text;
        }

        private void BtnFive_Clicked(object sender, EventArgs e)
        {
            txtPin.Text += btnFive.Text;
        }

        private void BtnSix_Clicked(object sender, EventArgs e)
        {
            txtPin.Text += btnSix.Text;
        }

        private void BtnSeven_Clicked(object sender, EventArgs e)
        {
            txtPin.Text += btnSeven.Text;
        }

        private void BtnEight_Clicked(object sender, EventArgs e)
        {
            txtPin.Text += btnEight.Text;
        }

        private void BtnNine_Clicked(object sender, EventArgs e)
        {
            txtPin.Text += btnNine.Text;
        }

        private void BtnDelete_Clicked(object sender, EventArgs e)
        {
            // Clears the whole PIN, not just the last digit.
            txtPin.Text = "";
        }

        private async void BtnLogin_Clicked(object sender, EventArgs e)
        {
            
            // Disabled first so a second tap cannot start another check while this one runs; it is
            // re-enabled only in the failure branch, so it stays disabled after a match.
            btnLogin.IsEnabled = false;

            // Waits on the settings task through Result to read the stored login, whose Pin is the
            // value compared below.
            var loginInfo = MobileSettingsServiceM.getSettings().Result;
            // Plain string equality, so the typed text must match the stored PIN character for
            // character.
            if (loginInfo.Login.Pin==txtPin.Text)
            {
                // Sets the same isloggedin property key that the server login page sets.
                Application.Current.Properties["isloggedin"] = true;
                MessagingCenter.Send(new MessageInfo(), Mobile.Main.Viewmodels.MenuType.Surveys.ToString());
                SendHockeyAppAnalytics(loginInfo);
            }
            else
            {
                await this.DisplayAlert("Invalid Login", "Invalid pin", "OK");
                btnLogin.IsEnabled = true;
                txtPin.Text = "";
            }
            
        }

        /// <summary>
        /// Reports a Login_event to HockeyApp with the mobile number, scout id and last sync time
        /// as string properties, plus a fixed version metric of 1.
        /// </summary>
        public void SendHockeyAppAnalytics(JalverenMobileSettingsFlat settings)
        {

            var eventName = "Login_event";

            // Last Sync carries only the time of day, because ToLongTimeString leaves out the
            // date.
            var properties = new System.Collections.Generic.Dictionary<string, string>
                    {
                        {"Mobile", settings.Login.Mobile },
                        {"Scout Id", settings.ScoutId.ToString() },
                        {"Last Sync",settings.LastSyncInfo.LastSyncMobileTime.ToLongTimeString() },

                    };

            var metrics = new System.Collections.Generic.Dictionary<string, double> { { "version", 1 } };
            HockeyApp.MetricsManager.TrackEvent(eventName, properties, metrics);
        }
    }
}
