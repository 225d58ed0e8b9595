/*
 * Shows the summary of one survey result and lets the user reopen its questions, edit, or cancel
 * it. The constructor builds a summary view model from the result id, then wires the list, the
 * list button and the shared toolbar. Every navigation goes out as a MessagingCenter message
 * carrying the result id under Questions, Forms or Home. A search bar shows only the screens whose
 * question text matches.
 */
using System;
using System.Linq;
using Jalveren.Core.Mobile;
using Jalveren.Mobile.Main.Viewmodels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalveren.Mobile.Main.Pages.Survey.Search
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SearchDetail : ContentPage
	{
        /// <summary>
        /// Kept so each outgoing message can name the survey result this page shows.
        /// </summary>
        Guid _surveyResultId;

        Main.Viewmodels.SurveyResultSummaryViewModel vm;
        public SearchDetail(Guid surveyResultId)
        {
            _surveyResultId = surveyResultId;
            InitializeComponent();
            vm = new Main.Viewmodels.SurveyResultSummaryViewModel(surveyResultId);
            BindingContext = vm;
            lstView.ItemSelected += LstView_ItemSelected;
            btnList.Clicked += BtnBack_Clicked;
            ContentPageHelper.SetupToolbar(this);

            // For completed results the first toolbar item added by SetupToolbar is removed. This
            // relies on the order in which SetupToolbar adds its items.
            if(vm.SurveyStatus=="Complete")
            {
                ToolbarItems.RemoveAt(0);
            }
            
        }
        /// <summary>
        /// Does not call InitializeComponent or create the view model, so controls and vm stay
        /// unset on instances built this way.
        /// </summary>
        public SearchDetail()
        {

        }

        void LstView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var result=e.SelectedItem as Main.Viewmodels.GroupedScreenItem;
            // A null selection, such as a cleared selection, is ignored.
            if (result == null)
                return;
            if(result.ScreenStatus==ScreenCompletionStatus.Skipped)
            {
                // The alert is not awaited, so the handler returns at once and skipped screens
                // never navigate.
                DisplayAlert("Skipped Question", "Selected question is set to skipped","OK");
                return;
            }
            // Option1 carries the chosen screen so the Questions page can open at it.
            MessagingCenter.Send(new MessageInfo { Id = _surveyResultId,Option1=result.ScreenId, Message = "OK" },MenuType.Questions.ToString());

        }

        /// <summary>
        /// Chooses the action by toolbar item text, so these strings must match the titles
        /// SetupToolbar gives its items.
        /// </summary>
        async void Tb_Clicked(object sender, EventArgs e)
        {
            var tb = (ToolbarItem)sender;
            if (tb.Text == "Edit")
            {
                MessagingCenter.Send(new MessageInfo { Id = _surveyResultId, Message = "OK" }, MenuType.Questions.ToString());

            }
            if (tb.Text == "Delete")
            {
                // The result is removed only after the user answers Yes; No leaves everything
                // unchanged.
                if (await DisplayAlert("Cancel?", "Would you like to cancel survey?", "Yes", "No"))
                {
                    JalverenServicesUtil.removeSurveyResult(_surveyResultId.ToString());
                    MessagingCenter.Send(new MessageInfo { }, MenuType.Home.ToString());
                }
            }
        }

        /// <summary>
        /// Despite its name this handles btnList, sending the result id to the Forms menu.
        /// </summary>
        void BtnBack_Clicked(object sender, EventArgs e)
        {
            MessagingCenter.Send(new MessageInfo { Id = _surveyResultId, Message = "OK" }, MenuType.Forms.ToString());
        }
        /// <summary>
        /// Returning true swallows the hardware back press without navigating; the user leaves
        /// through btnList or the toolbar.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;

        }



        /// <summary>
        /// Blank text hides the list and any other text shows it. Either way the list ends up bound
        /// to the groups that pass HasQuestionText, each reduced by
        /// FilterScreenQuestionsByQuestionText to its matching questions.
        /// </summary>
        void SearchBar_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            lstView.BeginRefresh();
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                lstView.ItemsSource = vm.GroupedScreens;
                lstView.IsVisible = false;
            }
            else
            {
                lstView.IsVisible = true;;
            }
                           
            lstView.ItemsSource = vm.GroupedScreens.Where(n => n.HasQuestionText(e.NewTextValue)).Select(n => GroupedScreen.FilterScreenQuestionsByQuestionText(n, e.NewTextValue));
            lstView.EndRefresh();
        }

    }
 

 }
