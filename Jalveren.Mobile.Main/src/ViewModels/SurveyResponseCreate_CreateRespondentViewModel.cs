/*
 * Backs the step that creates a respondent at the chosen location during survey response setup.
 * The constructor shows the route and location names, with "??" when an id is missing, and the
 * survey's labels. The view binds the contact fields, and each one raises change notifications
 * through SetProperty. Save checks the required fields and only then hands everything, together
 * with the workflow's location id, to the respondent save.
 */
using Jalveren.Core.Mobile;
using System;
using Xamarin.Forms;
using Jalveren.Core.Mobile.ViewModels;

namespace Jalveren.Mobile.Main.Viewmodels
{
    /// <summary>
    /// Create Respondent - Mobile
    /// </summary>
    public class SurveyResponseCreate_CreateRespondentViewModel : Jalveren.Mobile.Main.Viewmodels.ViewModelBaseWithCommonProperties
    {

        /// <summary>
        /// Every field starts as an empty string, so optional fields the user never touches are
        /// saved as empty strings rather than null.
        /// </summary>
        string firstName = string.Empty;
        string lastName = string.Empty;
        string mobile = string.Empty;
        string otherPhone = string.Empty;
        string email = string.Empty;
        string address1 = string.Empty;
        string address2 = string.Empty;
        string address3 = string.Empty;

        public SurveyResponseCreate_CreateRespondentViewModel(SurveyResponseCreateWorkflowInfo workflowInfo)
        {
            Title = "Create Survey Response";

            WorkflowInfo = workflowInfo;

            RouteName = (workflowInfo.RouteId.HasValue) ? SurveyResponseCreateHelper.getRouteName(workflowInfo.RouteId.Value) : "??";

            LocationName = (workflowInfo.LocationId.HasValue) ? SurveyResponseCreateHelper.getLocationName(workflowInfo.LocationId.Value) : "??";

            // The survey supplies the subtitle and all three labels, so the page uses each
            // survey's own wording for route, location and respondent.
            var survey = SurveyUIServices.GetSurvey(workflowInfo.SurveyId).Result;
            Subtitle = survey.Name;
            RouteLabel = survey.RouteLabel;
            LocationLabel = survey.LocationLabel;
            RespondentLabel = survey.RespondentLabel;
        }

        //.. Input Parameters
        public SurveyResponseCreateWorkflowInfo WorkflowInfo { get; }


        //.. view properties ......
        public string RouteName { get; set; }

        public string RouteLabel { get; set; }

        public string LocationLabel { get; set; }

        public string LocationName { get; set; }

        public string RespondentLabel { get; set; }

        public string SurveyName { get; set; }

        public string FirstName
        {
            get { return firstName; }
            set { SetProperty(ref firstName, value); }
        }
        public string LastName
        {
            get { return lastName; }
            set { SetProperty(ref lastName, value); }
        }
        public string Mobile
        {
            get { return mobile; }
            set { SetProperty(ref mobile, value); }
        }
        public string OtherPhone
        {
            get { return otherPhone; }
            set { SetProperty(ref otherPhone, value); }
        }
        public string Email
        {
            get { return email; }
            set { SetProperty(ref email, value); }
        }
        public string Address1
        {
            get { return address1; }
            set { SetProperty(ref address1, value); }
        }
        public string Address2
        {
            get { return address2; }
            set { SetProperty(ref address2, value); }
        }
        public string Address3
        {
            get { return address3; }
            set { SetProperty(ref address3, value); }
        }


        //.. View Command Handlers
        // on mobile we save respondent by using the location id, we don't need to embed that in the model validation & create operations.
        public OperationResult<Guid> Save()
        {
            // Starts as Ok, and every check that fails adds a message. This assumes that adding a
            // fail message changes the status to Fail, because the check below reads it.
            var operationResult = OperationResult<Guid>.OkResult(Guid.Empty);

            // IsNullOrWhiteSpace treats blank input as missing, so a first name of only spaces
            // fails just like an empty one.
            if (string.IsNullOrWhiteSpace(FirstName))
            {
                operationResult = operationResult.AddFailMessage("First Name is required");
            }

            if (string.IsNullOrWhiteSpace(LastName))
            {
                operationResult = operationResult.AddFailMessage("Last Name is required");
            }

            if (string.IsNullOrWhiteSpace(Mobile))
            {
                operationResult = operationResult.AddFailMessage("Mobile is required");
            }

            // All three checks run before this test, so every missing field is reported at once.
            // With only Last Name and Mobile empty, the result holds two messages.
            if (operationResult.Status == OperationStatus.Fail)
            {
                //.. called should validate res, before saving.
                return operationResult;
            }

            // Reaching here needs WorkflowInfo.LocationId to have a value, because .Value throws
            // InvalidOperationException otherwise. The save's own result is returned unchanged.
            return UtilityAddRespondentViewModel.saveRespondent(
                new SaveRespondentEdit(WorkflowInfo.LocationId.Value,
                FirstName,
                LastName,
                Mobile,
                OtherPhone,
                Email,
                Address1,
                Address2,
                Address3));
        }

    }


}
