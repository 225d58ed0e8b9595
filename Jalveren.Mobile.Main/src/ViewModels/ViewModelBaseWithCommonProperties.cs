/*
 * Adds bindable Title, Subtitle, Icon and busy flags for pages. IsBusy and IsNotBusy start as
 * opposites and are kept so through the IsBusy setter.
 */
using System.Runtime.CompilerServices;

namespace Jalveren.Mobile.Main.Viewmodels
{
    public class ViewModelBaseWithCommonProperties : ViewModelBase
    {
        public ViewModelBaseWithCommonProperties()
        {
        }

        private string title = string.Empty;
        public string Title
        {
            get { return title; }
            set { SetProperty(ref title, value); }
        }

        private string subTitle = string.Empty;
        public string Subtitle
        {
            get { return subTitle; }
            set { SetProperty(ref subTitle, value); }
        }

        private string icon;
        public string Icon
        {
            get { return icon; }
            set { SetProperty(ref icon, value); }
        }

        private bool isBusy;
        public bool IsBusy
        {
            get { return isBusy; }
            // IsNotBusy is updated only when IsBusy really changed, which keeps the two flags
            // opposite. Setting IsNotBusy directly does not update IsBusy.
            set { if (SetProperty(ref isBusy, value)) IsNotBusy = !isBusy; }
        }

        /// <summary>
        /// Starts as true to match isBusy's default of false.
        /// </summary>
        private bool isNotBusy = true;
        public bool IsNotBusy
        {
            get { return isNotBusy; }
            set { SetProperty(ref isNotBusy, value); }
        }
    }
}
