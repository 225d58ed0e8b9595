/*
 * Shows a survey list bound to its view model and, rather than navigating itself, publishes
 * MessagingCenter messages named after MenuType values: picking a survey sends its Id under
 * SurveyOptions, and Back sends an empty message under Home.
 */
using Xamarin.Forms;
using Jalveren.Mobile.Main.Viewmodels;

namespace Jalveren.Mobile.Main.Pages
{
	public partial class ListSurveys : ContentPage
	{
		private ListSurveysViewModel vm;

		public ListSurveys ()
		{
			InitializeComponent ();

            vm = new ListSurveysViewModel();
            this.BindingContext = vm;

            listView.ItemSelected += ListView_ItemSelected;
            ContentPageHelper.SetupToolbar(this);
        }

        private void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var i = e.SelectedItem as Jalveren.Core.Mobile.ListSurveyItem;
            // A cleared selection (null) or an item of another type sends nothing.
            if(i!=null)
            {
                MessageInfo mi = new MessageInfo {
                    Id = i.Id,
                    Message = "OK" } ;
                Xamarin.Forms.MessagingCenter.Send<MessageInfo>(mi, MenuType.SurveyOptions.ToString());

            }

        }

        protected override bool OnBackButtonPressed()
        {
            MessageInfo mi = new MessageInfo();
            Xamarin.Forms.MessagingCenter.Send<MessageInfo>(mi, MenuType.Home.ToString());
            // Returning true marks Back as handled, so the platform's default back navigation does
            // not run.
            return true;

        }

    }

}
