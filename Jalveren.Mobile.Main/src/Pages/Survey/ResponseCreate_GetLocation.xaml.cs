/*
 * Lets the user pick a location for the chosen route, or branch off to search for a location or
 * add one. The constructor binds the view model, fills the picker with any earlier LocationId
 * preselected, then wires the buttons. Confirming writes LocationId onto WorkflowInfo. It then
 * either moves on to respondent selection or, when that is turned off, sets up the survey result
 * at once and sends its id under the Forms message.
 */
using System;
using Jalveren.Mobile.Main.Viewmodels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Jalveren.Core.Mobile;
using Jalveren.MobileMainLib.Services;

namespace Jalveren.Mobile.Main.Pages.Survey
{
    public partial class ResponseCreate_GetLocation : ContentPage
    {
        SurveyResponseCreate_GetLocationViewModel _vm;
        public ResponseCreate_GetLocation(SurveyResponseCreateWorkflowInfo workflowInf)
        {

            InitializeComponent();
            _vm = new SurveyResponseCreate_GetLocationViewModel(workflowInf);
            BindingContext = _vm;
            BindLocationPicker();
            routeLocationPicker.SelectedIndexChanged += RouteLocationPicker_SelectedIndexChanged;
            btnOk.Clicked += BtnOk_Clicked;
            btnAddLocation.Clicked += BtnAddLocation_Clicked;
            btnSearchLocation.Clicked += BtnSearchLocation_Clicked;
        }

        private void BtnSearchLocation_Clicked(object sender, EventArgs e)
        {
            MessagingCenter.Send(_vm.WorkflowInfo, MenuType.OutletSearch.ToString());
        }

        private void BtnAddLocation_Clicked(object sender, EventArgs e)
        {
            MessagingCenter.Send(_vm.WorkflowInfo, MenuType.ResponseCreate_AddLocation.ToString());
        }

        private void BtnOk_Clicked(object sender, EventArgs e)
        {
            // Only -1, meaning nothing is selected, is rejected; the alert is not awaited, so the
            // method returns at once.
            if (routeLocationPicker.SelectedIndex == -1)
            {
                DisplayAlert("Invalid Location", "Please select a location", "OK");
                return;
            }
            var route = _vm.RouteLocations[routeLocationPicker.SelectedIndex];
            // Set before the branch, so both the respondent step and the direct survey setup see
            // the chosen location.
            _vm.WorkflowInfo.LocationId = Guid.Parse(route.Id);

            var info = _vm.WorkflowInfo;
            if (_vm.WorkflowInfo.SelectionOfRespondentOnMobileEnabled)
            {
                MessagingCenter.Send(_vm.WorkflowInfo, MenuType.ResponseCreate_GetRespondent.ToString());
            }
            else
            {
                // With respondent selection off, Guid.Empty is passed as the respondent id.
                var respondentId = Guid.Empty;
                var newSurveyId = SurveyServices.SetupSurveyResult(info.RouteId, info.LocationId, respondentId, info.GeoRef, info);
                MessagingCenter.Send(new MessageInfo { Id = newSurveyId, Message = "OK" }, MenuType.Forms.ToString());
            }
        }

        private void RouteLocationPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        void BindLocationPicker()
        {
            routeLocationPicker.Title = $"Please select {_vm.LocationLabel}";
            // index starts at 0, so the first location is preselected unless one matches
            // LocationId. There is no break, so the last match wins; for example, locations A, B,
            // C with LocationId equal to B's Id give index 1.
            var index = 0;
            var locIndex = -1;
            foreach (var rl in _vm.RouteLocations)
            {
                locIndex++;
                if (_vm.WorkflowInfo.LocationId.HasValue)
                {
                    if (rl.Id == _vm.WorkflowInfo.LocationId.Value.ToString())
                    {
                        index = locIndex;
                    }
                }
                routeLocationPicker.Items.Add(rl.Name);
            }
            routeLocationPicker.SelectedIndex = index;
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true stops the default back navigation; With is called with no arguments
            // for the route step.
            MessagingCenter.Send(_vm.WorkflowInfo.With(), MenuType.ResponseCreate_GetRoute.ToString());
            return true;
        }
    }
}
