/*
 * Survey start page that shows the survey name and how many started results it has, and lets the
 * user begin a new response or open the pending ones. Starting a response first tries to capture a
 * geo position and stops if that fails. It then either hands the workflow on by message to route
 * or respondent selection, or creates the result at once. Navigation happens only through
 * MessagingCenter messages keyed by a MenuType name, and the surveyItem loaded in the constructor
 * supplies the flags every later step reads.
 */
using Jalveren.Core.Mobile;
using Jalveren.Mobile.Main.Viewmodels;
using Jalveren.MobileMainLib.Services;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalveren.Mobile.Main.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Survey_Options : ContentPage
    {
        readonly Guid surveyId;

        ListSurveyItem surveyItem;
        public Survey_Options(Guid surveyId)
        {
            this.surveyId = surveyId;
            InitializeComponent();

            // Only results with status Started are counted, and the count shows on the pending
            // button, e.g. "List Pending (3)".
            var results = SurveyUIServices.GetSurveyResultsByStatus(surveyId, resultStatus: ResultStatus.Started)
                .OrderByDescending(n => n.DateStarted)
                .Select(n => new ListSurveyResultsViewModel.ResultItem(n));
            var c = results.Count();

            btnPending.Text = $"List Pending ({c})";
            // Loaded before the click handlers are attached, so the handlers can rely on
            // surveyItem being set.
            surveyItem = SurveyUIServices.GetSurvey(surveyId).Result;
            lblSurveyName.Text = surveyItem.Name;

            btnCreateNew.Clicked += BtnCreateNew_Clicked;
            btnPending.Clicked += BtnPending_Clicked;
        }

        async void BtnCreateNew_Clicked(object sender, EventArgs e)
        {
            var georef_check = await AttemptCaptureGeoRef();
            if (georef_check.Item1 == false) return;
            var geoRef = georef_check.Item2;

            var info = new SurveyResponseCreateWorkflowInfo(surveyId)
            {
                CreationOfLocationOnMobileEnabled = surveyItem.CreationOfLocationOnMobileEnabled,
                SelectionOfLocationOnMobileEnabled = surveyItem.SelectionOfLocationOnMobileEnabled,
                CreationOfRespondentOnMobileEnabled = surveyItem.CreationOfRespondentOnMobileEnabled,
                SelectionOfRespondentOnMobileEnabled = surveyItem.SelectionOfRespondentOnMobileEnabled,

                GeoRef = geoRef,
            };

            // Location selection is checked before respondent selection, so when both are enabled
            // the flow starts at route choice.
            if (info.SelectionOfLocationOnMobileEnabled)
            {
                MessagingCenter.Send(info, MenuType.ResponseCreate_GetRoute.ToString());
            }
            else if (info.SelectionOfRespondentOnMobileEnabled)
            {
                MessagingCenter.Send(info, MenuType.ResponseCreate_GetRespondent.ToString());
            }
            else
            {
                // With neither selection enabled, the result is created here with an empty
                // respondent id, and its id is sent so the forms page can open it.
                var respondentId = Guid.Empty;
                var id = SurveyServices.SetupSurveyResult(info.RouteId, info.LocationId, respondentId, info.GeoRef, info);
                MessagingCenter.Send(new MessageInfo { Id = id, Message = "OK" }, MenuType.Forms.ToString());
            }
        }

        async System.Threading.Tasks.Task<Tuple<bool, GeoRefAttempt>> AttemptCaptureGeoRef()
        {
            IsBusyIndicator.IsVisible = true;
            ActivityIndicatorr.IsVisible = true;
            Gpslabel.IsVisible = true;
            var geoRef = await SurveyServices.AttemptGetGeoRefPosition(DependencyService.Get<IJalverenGeoLocation>(), surveyItem.EnforceGeoLocationCapture);
            var isValid = false;
            // Each failure status shows its own alert and leaves isValid false; only NotRequired
            // and Success let the caller continue.
            switch (geoRef.Status)
            {
                case GeoRefAttemptStatus.Error:
                    IsBusyIndicator.IsVisible = false;
                    await DisplayAlert("Geo Location Failure", geoRef.Message, "OK");
                    break;
                case GeoRefAttemptStatus.RequiredButFailedToRetrieveGeoLocation:
                    IsBusyIndicator.IsVisible = false;
                    await DisplayAlert("Geo Location unavailable", geoRef.Message, "OK");
                    break;
                case GeoRefAttemptStatus.RequiredButGeoLocationServiceNotEnabled:
                    IsBusyIndicator.IsVisible = false;
                    await DisplayAlert("Geo Location Disabled", geoRef.Message, "OK");
                    break;
                case GeoRefAttemptStatus.NotRequired:
                case GeoRefAttemptStatus.Success:
                    _ = geoRef.Position; // geo ref already assigned
                    isValid = true;
                    break;
            }

            // The indicators are hidden after every outcome, including after a failure alert has
            // been closed.
            IsBusyIndicator.IsVisible = false;
            ActivityIndicatorr.IsVisible = false;
            Gpslabel.IsVisible = false;
            return Tuple.Create(isValid, geoRef);
        }

        void BtnPending_Clicked(object sender, EventArgs e)
        {
            MessagingCenter.Send(new MessageInfo { Id = surveyId, Message = "OK" }, MenuType.SurveyResults.ToString());
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true stops the default back navigation; the Surveys message does the
            // navigation instead.
            MessagingCenter.Send(new MessageInfo(), MenuType.Surveys.ToString());
            return true;
        }
    }
}
