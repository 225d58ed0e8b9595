/*
 * Lets the user pick the respondent for a new survey response, then checks geofencing and sets up
 * the survey result. The constructor binds the view model, wires the buttons and fills the picker
 * with any earlier RespondentId preselected. It hides the location and route sections and the add
 * button when no location was chosen. Completing validates the selection, checks the geofence when
 * a location exists, creates the result and sends its id under the Forms message.
 */
using System;
using Jalveren.Mobile.Main.Viewmodels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Jalveren.MobileMainLib.Services;

namespace Jalveren.Mobile.Main.Pages.Survey
{
    public partial class ResponseCreate_GetRespondent : ContentPage
    {
        SurveyResponseCreate_GetRespondentViewModel _vm;
        public ResponseCreate_GetRespondent(SurveyResponseCreateWorkflowInfo workflowInf)
        {
            InitializeComponent();
            _vm = new SurveyResponseCreate_GetRespondentViewModel(workflowInf);
            BindingContext = _vm;
            respondentPicker.SelectedIndexChanged += RespondentPicker_SelectedIndexChanged;
            BtnComplete.Clicked += BtnComplete_Clicked;
            btnSearchRespondent.Clicked += btnSearchRespondent_Clicked;
            btnAddRespondent.Clicked += BtnAddRespondent_Clicked;

            btnAddRespondent.IsVisible = workflowInf.CreationOfRespondentOnMobileEnabled;

            BindRespondentPicker();
            // Runs after the add button's visibility is set from
            // CreationOfRespondentOnMobileEnabled, so a missing location hides the button whatever
            // that flag says.
            if(_vm.WorkflowInfo.LocationId == null)
            {
                locationStack.IsVisible = false;
                routeStack.IsVisible = false;
                btnAddRespondent.IsVisible = false;
            }
        }

        private void btnSearchRespondent_Clicked(object sender, EventArgs e)
        {
            MessagingCenter.Send(_vm.WorkflowInfo, MenuType.RespondentSearch.ToString());
        }

        private void BtnAddRespondent_Clicked(object sender, EventArgs e)
        {
            MessagingCenter.Send(_vm.WorkflowInfo, MenuType.ResponseCreate_AddRespondent.ToString());
        }

        private void BtnComplete_Clicked(object sender, EventArgs e)
        {
            SetupSurveyResult();
        }

        void SetupSurveyResult()
        {
            var geoRef = _vm.WorkflowInfo.GeoRef;
            if (_vm.EnforceAnonymousRespondent)
            {
                respondentPicker.SelectedIndex = 0; //Anonymous
            }
            // Any index from 0 up counts as a valid choice; only -1 fails.
            var respondentStatus = respondentPicker.SelectedIndex > -1;
            var msg = $" Respondent : {(respondentStatus ? "OK" : "invalid")}";
            if (!respondentStatus)
            {
                DisplayAlert("Invalid Selection", msg, "OK");
                return;
            }

            // Geofencing is only checked when there is a location; only the Fail status blocks,
            // and only its first message is shown.
            if (_vm.WorkflowInfo.LocationId.HasValue)
            {
                var geoValidateResult = Core.Mobile.SurveyUIServices.ValidateGeoFencing(_vm.WorkflowInfo.SurveyId, _vm.WorkflowInfo.LocationId.Value, geoRef.Position);
                if (geoValidateResult.Status == Core.Mobile.OperationStatus.Fail)
                {
                    var failMsg = geoValidateResult.FailMessages[0];
                    DisplayAlert("Geo Fencing Validation Failure", failMsg, "OK");
                    return;
                }
            }

            // The picked respondent's Id must be a Guid string, since Guid.Parse throws otherwise;
            // picker items follow Respondents order, so the index maps to it directly.
            var rid = Guid.Parse(_vm.Respondents[respondentPicker.SelectedIndex].Id);
          
            // LocationId is passed as nullable, so a flow without a location still reaches setup.
            var surveyResultID = Jalveren.MobileMainLib.Services.SurveyServices.SetupSurveyResult(_vm.WorkflowInfo.RouteId, _vm.WorkflowInfo.LocationId, rid, geoRef, _vm.WorkflowInfo);
            MessagingCenter.Send(new MessageInfo { Id = surveyResultID, Message = "OK" }, MenuType.Forms.ToString());

            // Called only after the result is created and the Forms message is sent, so rejected
            // attempts never reach it.
            _vm.SendHockeyAppAnalytics();
        }
        private void RespondentPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        void BindRespondentPicker()
        {
            respondentPicker.Title = $"Please select {_vm.RespondentLabel}";
            // index starts at 0, so the first entry is preselected unless one matches
            // RespondentId; for example, RespondentId equal to the third item's Id gives 2.
            var index = 0;
            var respIndex = -1;
            foreach (var rt in _vm.Respondents)
            {
                respIndex++;
                if (_vm.WorkflowInfo.RespondentId.HasValue)
                {
                    if (rt.Id == _vm.WorkflowInfo.RespondentId.Value.ToString())
                    {

                        index = respIndex;
                    }
                }
                respondentPicker.Items.Add(rt.Name);
            }
            respondentPicker.SelectedIndex = index;
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true stops the default back navigation; the route and location ids go back
            // through With to the location step.
            MessagingCenter.Send(_vm.WorkflowInfo.With(_vm.WorkflowInfo.RouteId, _vm.WorkflowInfo.LocationId), MenuType.ResponseCreate_GetLocation.ToString());
            return true;
        }
    }
}
