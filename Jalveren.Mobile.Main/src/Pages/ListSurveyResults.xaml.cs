using System;
using Xamarin.Forms;
using OxyPlot;
using Jalveren.Core.Mobile;
using Jalveren.Mobile.Main.Viewmodels;
using Xamarin.Forms.Xaml;

namespace Jalveren.Mobile.Main.Pages
{
    /// <summary>
    /// Shows list of survey results on screen, filtered by date and location
    /// </summary>
    public partial class ListSurveyResults : ContentPage
    {
        /// <summary>
        /// Page for one survey's results; the selected toolbar mode picks between draft, complete
        /// and clone listings.
        /// </summary>
        ListSurveyResultsViewModel vm;
        Guid _surveyId;
        bool _isCloneMode;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Jalveren.Mobile.Main.Pages.ListSurveyResults"/> class.
        /// </summary>
        /// <param name="surveyId">Survey identifier.</param>
        public ListSurveyResults(Guid surveyId)
        {
            _surveyId = surveyId;
            InitializeComponent();

            //Create vm from survey id
            vm = new ListSurveyResultsViewModel(surveyId);

            //Attempt to bind results model to master/view model
            BindingContext = vm;

            //Init date picker date - 3 months in past 
            dtFilterMin.Date = DateTime.Now.AddMonths(-3);

            //Dynamically create toolbar item menus
            var firstToolbarItem = new ToolbarItem();

            //Wire event handler for ItemSelected events
            listView.ItemSelected += ListView_ItemSelected;

            //Wire location picker events
            locationPicker.SelectedIndexChanged += LocationPicker_SelectedIndexChanged;

            //Event handler
            dtFilterMax.DateSelected += DtFilterMax_DateSelected;
            // Both date pickers share one handler, so changing either bound reloads the list with
            // the current min and max.
            dtFilterMin.DateSelected += DtFilterMax_DateSelected;

            ContentPageHelper.SetupToolbar(this);

            // Draft is the starting mode, so until a toolbar item is tapped the list loads draft
            // results.
            _screenMode = LocalScreenMode.Draft;
        }

        private void DtFilterMax_DateSelected(object sender, DateChangedEventArgs e)
        {
            TriggerLoadResults();
        }

        private void LocationPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            TriggerLoadResults();
        }

        void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
           var resultItem = e.SelectedItem as ListSurveyResultsViewModel.ResultItem;

            //Update title label via vm prop
            if (resultItem != null)
            {
                Guid surveyResultId = resultItem.SurveyResultId;

                // Outside clone mode a tap opens the tapped result's summary; in clone mode the
                // summary opened is for the new copy.
                if (!_isCloneMode)
                {
                  MessagingCenter.Send<MessageInfo>(new MessageInfo { Id = surveyResultId, Message = "OK" },
                        MenuType.SurveyResultSummary.ToString());
                }
                else
                {
                    var clonedResultId = vm.CloneExistingResult(surveyResultId);
                    // When cloning yields no id, no message is sent and the page stays on the
                    // list.
                    if (clonedResultId != null)
                    {
                        MessagingCenter.Send<MessageInfo>(new MessageInfo { Id = clonedResultId.Value, Message = "OK" },
                        MenuType.SurveyResultSummary.ToString());
                    }
                }
            }
        }

        private enum LocalScreenMode
        {
            Done, Draft, Clone
        }

        LocalScreenMode _screenMode;

        /// <summary>
        /// Mode is chosen by comparing the toolbar item text, so the strings "Done", "Draft" and
        /// "Clone" must match the toolbar setup exactly.
        /// </summary>
        private void Tb_Clicked(object sender, EventArgs e)
        {
            // Clone mode is cleared first, so only the "Clone" item leaves it set.
            _isCloneMode = false;
            var tb = (ToolbarItem)sender;

            if (tb.Text == "Done")
            {
                _screenMode = LocalScreenMode.Done;
            }

            if (tb.Text == "Draft")
            {
                _screenMode = LocalScreenMode.Draft;
            }

            if (tb.Text == "Clone")
            {
                _isCloneMode = true;
                _screenMode = LocalScreenMode.Clone;
            }

            TriggerLoadResults();
        }

        private void TriggerLoadResults()
        {
            try
            {
                // Clone mode is not Draft, so it lists Complete results just like Done.
                var fileds = _screenMode == LocalScreenMode.Draft ? ResultStatus.Started : ResultStatus.Complete;

                Guid? locationId = null;

                // Index 0, or none picked (-1), means no location filter; any other index filters
                // on the picked item's id.
                if (locationPicker.SelectedIndex > 0)
                {
                    var g = (locationPicker.SelectedItem as ListSurveyResultsViewModel.LocationPickerItem).Id;
                    // The picker item holds its id as a string, so a value that does not parse as
                    // a Guid throws and lands in the catch below.
                    locationId = Guid.Parse(g);
                }
                vm.LoadResults(fileds, _isCloneMode, dtFilterMin.Date, dtFilterMax.Date, locationId);        }
            catch (Exception ex)
            {
                // Failures only go to the console, so the list keeps its previous contents.
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Back is always cancelled and replaced by a message that opens the survey options for
        /// this survey.
        /// </summary>
        protected override bool OnBackButtonPressed()
      {
        // return true to cancel Back button press
        MessagingCenter.Send<MessageInfo>(new MessageInfo { Id = _surveyId, Message = "OK" },
        MenuType.SurveyOptions.ToString());

        //Return true to prevent, false to allow
        return true;
      }
  }
}
