/*
 * Lets the user create a respondent and return to the respondent-picking step. Submit saves
 * through the view model, shows any failures in one alert, and on success stores the new id on
 * WorkflowInfo before sending it under the ResponseCreate_GetRespondent message. Cancel and back
 * send to the same message without saving.
 */
using System;
using Jalveren.Mobile.Main.Viewmodels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalveren.Mobile.Main.Pages.Survey
{
    public partial class ResponseCreate_AddRespondent : ContentPage
    {
        SurveyResponseCreate_CreateRespondentViewModel _vm;
        public ResponseCreate_AddRespondent(SurveyResponseCreateWorkflowInfo workflowInfo)
        {
            InitializeComponent();
            _vm = new SurveyResponseCreate_CreateRespondentViewModel(workflowInfo);
            BindingContext = _vm;

            btnSubmit.Clicked += BtnSubmit_Clicked;
            btnCancel.Clicked += BtnCancel_Clicked;
        }

        private void BtnCancel_Clicked(object sender, EventArgs e)
        {
            MessagingCenter.Send(_vm.WorkflowInfo, MenuType.ResponseCreate_GetRespondent.ToString());
        }

        private async void BtnSubmit_Clicked(object sender, EventArgs e)
        {
            var saveResult = _vm.Save();
            if (saveResult.Status != Core.Mobile.OperationStatus.OK)
            {
                // All failure messages appear in one alert; for example, "A" and "B" show as
                // "A,B".
                var msg = string.Join(",", saveResult.FailMessages);
                await this.DisplayAlert("Invalid ", msg, "OK");
               return;
            }
            await this.DisplayAlert("Success", "Respondent has been saved", "OK");
            var newRespondentId = saveResult.Result;

            var info = _vm.WorkflowInfo;
            info.RespondentId = newRespondentId;
            MessagingCenter.Send(info, MenuType.ResponseCreate_GetRespondent.ToString());
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true stops the default back navigation; the route, location and respondent
            // ids are passed through With so the earlier choices go back with the message.
            MessagingCenter.Send(_vm.WorkflowInfo.With(_vm.WorkflowInfo.RouteId, _vm.WorkflowInfo.LocationId, _vm.WorkflowInfo.RespondentId), MenuType.ResponseCreate_GetRespondent.ToString());
            return true;
        }
    }
}
