/*
 * Shows the screens of one survey result as a tappable list. Taps and the summary button become
 * MessagingCenter messages keyed by a MenuType name. Each message carries the survey result id,
 * and a tapped screen also adds its own id in Option1. The view model supplies the screen
 * groupings and the survey name.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Jalveren.Mobile.Main.Viewmodels;
using Jalveren.Core.Mobile;

namespace Jalveren.Mobile.Main.Pages.Survey
{
    public partial class ListScreens : ContentPage
    {
        ListScreensViewModel vm;
        private Guid _surveyResultId;

        public ListScreens(Guid surveyResult)
        {
            _surveyResultId = surveyResult;
            InitializeComponent();
            vm = new ListScreensViewModel(surveyResult);
            BindingContext = vm;
            // Must run after InitializeComponent and after vm is set, since it writes to
            // XAML-created controls and reads the view model.
            BindScreensToView();

            this.ScreensListView.ItemTapped += ListScreensSelected;
            this.btnGoSummary.Clicked += BtnGoSummary_Clicked;

        }

        private void BtnGoSummary_Clicked(object sender, EventArgs e)
        {
            MessagingCenter.Send(new MessageInfo()
            {
                Id = _surveyResultId,
                Message = "OK"
            }, MenuType.SurveyResultSummary.ToString());
        }

        private void ListScreensSelected(object sender, ItemTappedEventArgs e)
        {
            var item = e.Item as LookupItem;
            if (item == null)
            {
                return;
            }

            MessagingCenter.Send(new MessageInfo()
            {
                Id = _surveyResultId,
                Option1 = Guid.Parse(item.Id),
                Message = "OK"
            }, MenuType.Questions.ToString());

        }


        public void BindScreensToView()
        {
            var scrs = vm.GenerateScreenGroupings();
            lblSurveyName.Text = vm.SurveyName;

            var items = new List<LookupItem>();
            foreach (var i in scrs)
            {
                // Each grouping becomes one row: ScreenId is the Id later parsed on tap, and
                // FormName is the display text.
                var itm = new LookupItem(i.ScreenId, i.FormName);
                items.Add(itm);
            }

            var clsTemplate = new DataTemplate(typeof(TextCell));
            clsTemplate.SetBinding(TextCell.TextProperty, "Name");
            ScreensListView.ItemsSource = items;



        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true swallows the hardware back press, so the page is left only through
            // the messages sent above.
            return true;
        }
    }
}
