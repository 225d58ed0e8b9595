/*
 * Runs a push-then-pull sync with the server, both when the page appears and when the sync button
 * is tapped, and writes progress text to a log label and a progress bar. The st field records
 * which phase is running: TriggerPush sets it to Push and TriggerSync resets it to Pull. Progress
 * uses it to route every message, including those arriving through the "progress" and
 * "progressmessage" subscriptions. Only the pull path moves the progress bar, by matching
 * milestone phrases in the message text.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Jalveren.Core.Mobile;
using Jalveren.Mobile.Main.Viewmodels;


namespace Jalveren.Mobile.Main.Pages
{
    public partial class SyncPage : ContentPage
    {
        /// <summary>
        /// Starts as Pull, so messages sent before any push, such as "No items to push", go through
        /// PullProgress.
        /// </summary>
        SyncType st = SyncType.Pull;
        public SyncPage()
        {
            InitializeComponent();
            SyncPageMessaging();
        }

        protected override async void OnAppearing()
        {
            await this.TriggerSync();
        }

        /// <summary>
        /// Returns "ok" when there is nothing to push or the push finished, and "failed" after an
        /// alert for any exception. TriggerSync awaits it without reading the result, so the pull
        /// still runs after a failed push.
        /// </summary>
        private async Task<string> TriggerPush()
        {
            if (!SyncInfoService.hasPendingItemsForPush())
            {
                this.Progress("No items to push");
                return "ok";
            }

            // Set before any push message so that Progress sends push messages to PushProgress.
            this.st = SyncType.Push;

            try
            {
                Progress("Begin push");

                var result = await SyncUtilityM.TriggerPush();
                // Attachments are pushed only after the records have been pushed, never in
                // parallel; the recent logs go last.
                var imageAttachments = await SyncUtilityM.TriggerPushAttachments();
                await SyncUtilityM.TriggerPushAllRecentLogs();

                // For example, 5 pushed entities and 2 attachments give "Pushed data to server : 5
                // entities and 2 attachments".
                var message = $"Pushed data to server : { result.Count() } entities and { imageAttachments.Count() } attachments";
                this.Progress(message);
                return "ok";

            }
            catch (Exception e)
            {
                await DisplayAlert("Error", "Error occured during sync process", "OK");
                return "failed";
            }
        }

        private void EnableButtons(bool enable)
        {

        }


        /// <summary>
        /// Pushes first, then pulls. A pull error is caught here and reported by an alert,
        /// returning "failed" instead of throwing into OnAppearing or the click handler.
        /// </summary>
        private async Task<string> TriggerSync()
        {
            this.EnableButtons(false);
            await this.TriggerPush();

            // Reset after the push so pull messages reach PullProgress and drive the bar.
            this.st = SyncType.Pull;

            try
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();

                Progress("Begin sync");

                // The pull is waited on with .Result inside a background task, which keeps the
                // blocking wait off the UI thread. An exception from the pull faults the awaited
                // task and lands in the catch below.
                await Task.Factory.StartNew(() => {
                    var x = Jalveren.Core.Mobile.SyncUtilityM.TriggerSync().Result;
                });

                // This "SyncComplete" text is also the milestone that fills the progress bar to
                // 1.0.
                Progress($"SyncComplete in {sw.ElapsedMilliseconds} ms");

                await DisplayAlert("Complete", "Download complete", "OK");

                this.EnableButtons(true);
                return "ok";
            }
            catch (Exception e)
            {
                await DisplayAlert("Error", "Error occured during sync process", "OK");
                return "failed";
            }

        }

        private async void TriggerSync_Clicked(object sender, EventArgs e)
        {
            // Connectivity is checked only on this button path; OnAppearing starts a sync without
            // this check.
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                await DisplayAlert("Connectivity issue", "Failed to detect internet connectivity,unable to sync at this moment", "OK");
                return;
            }

            await TriggerSync();

        }


        private void SyncPageMessaging()
        {
            MessagingCenter.Subscribe<ProgressInfo>(this, "progress", (arg) =>
            {
                // For example, Message "Saving" with NoCompleted 3 and TotalNo 10 gives "Saving 3
                // of 10".
                var message = $"{arg.Message} {arg.NoCompleted} of {arg.TotalNo}";
                this.Progress(message);
            });

            MessagingCenter.Subscribe<string>(this, "progressmessage", (arg) =>
            {
                this.Progress(arg);
            });

        }

        private void Progress(string message)
        {
            if (this.st == SyncType.Pull)
            {
                this.PullProgress(message);
                return;
            }
            this.PushProgress(message);
        }

        private void PushProgress(string message)
        {
            // Messages can arrive from background threads, so the label update is marshalled to
            // the UI thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                // Appends each message on a new line, so the label keeps the whole log of the run.
                this.txtProgress.Text = $"{this.txtProgress.Text} {Environment.NewLine} {message}";
            });
        }

        private void PullProgress(string message)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                this.txtProgress.Text = $"{this.txtProgress.Text} {Environment.NewLine} {message}";

                // Each case-sensitive check is independent: the matching phrases move the bar to
                // 0.1, 0.4, 0.5, 0.7, 0.9 and 1.0. A message containing none of them only goes to
                // the log.
                if (message.Contains("Begin download"))
                {
                    this.progress.ProgressTo(0.1, 250, Easing.Linear);
                }

                if (message.Contains("Completed download"))
                {
                    this.progress.ProgressTo(0.4, 250, Easing.Linear);
                }

                if (message.Contains("Unzip client"))
                {
                    this.progress.ProgressTo(0.5, 250, Easing.Linear);
                }

                if (message.Contains("Unzip locations"))
                {
                    this.progress.ProgressTo(0.7, 250, Easing.Linear);
                }

                if (message.Contains("Unzip respondents"))
                {
                    this.progress.ProgressTo(0.9, 250, Easing.Linear);
                }

                if (message.Contains("SyncComplete"))
                {
                    this.progress.ProgressTo(1.0, 250, Easing.Linear);
                }

            });
        }

        protected override bool OnBackButtonPressed()
        {
            // Consumes the back press and asks for the Home menu through MessagingCenter instead.
            MessagingCenter.Send(new MessageInfo(), MenuType.Home.ToString());
            return true;
        }


    }
}
