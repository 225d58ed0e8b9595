/*
 * Lets the user pick a route as the first step of creating a survey response. The constructor
 * binds the view model and fills the picker, preselecting any earlier RouteId, then wires the
 * buttons. OK stores the chosen route's id on WorkflowInfo and sends it under the
 * ResponseCreate_GetLocation message, while search hands the workflow to RouteSearch.
 */
using System;
using Jalveren.Mobile.Main.Viewmodels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Jalveren.Core.Mobile;

namespace Jalveren.Mobile.Main.Pages.Survey
{
    public partial class ResponseCreate_GetRoute : ContentPage
    {
        SurveyResponseCreate_GetRouteViewModel vm;
        public ResponseCreate_GetRoute(SurveyResponseCreateWorkflowInfo workflowInfo)
        {
            InitializeComponent();
            vm = new SurveyResponseCreate_GetRouteViewModel(workflowInfo);
            BindingContext = vm;
            BindRoutePicker();
            routePicker.SelectedIndexChanged += RoutePicker_SelectedIndexChanged;
            btnOk.Clicked += BtnOk_Clicked;
            btnSearchRoute.Clicked += btnSearchRoute_Clicked;
        }

        private void btnSearchRoute_Clicked(object sender, EventArgs e)
        {
            MessagingCenter.Send(vm.WorkflowInfo, MenuType.RouteSearch.ToString());
        }

        private async void BtnOk_Clicked(object sender, EventArgs e)
        {
            if (routePicker.SelectedIndex == -1)
            {
                await DisplayAlert("Invalid Route", "Please select a route", "OK");
                return;
            }
            // Picker items are added in Routes order, so the selected index maps straight to the
            // route; its Id must parse as a Guid.
            var route = vm.Routes[routePicker.SelectedIndex];
            vm.WorkflowInfo.RouteId = Guid.Parse(route.Id);
            MessagingCenter.Send(vm.WorkflowInfo, MenuType.ResponseCreate_GetLocation.ToString());
        }
        void RoutePicker_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        void BindRoutePicker()
        {
            routePicker.Title = $"Please select {vm.RouteLabel}";
            // With no RouteId, or no match for it, index stays 0 and the first route is
            // preselected; for example, routes R1, R2 with RouteId equal to R2's Id give 1.
            var index = 0;
            var routeIndex = -1;
            foreach (RouteLookupItem routeLooksupItem in vm.Routes)
            {
                routeIndex++;
                if (vm.WorkflowInfo.RouteId.HasValue)
                {
                    if (routeLooksupItem.Id == vm.WorkflowInfo.RouteId.Value.ToString())
                    {
                        index = routeIndex;
                    }
                }
                routePicker.Items.Add(routeLooksupItem.Name);
            }
            routePicker.SelectedIndex = index;
        }
        protected override bool OnBackButtonPressed()
        {
            // Returning true stops the default back navigation; leaving this first step sends the
            // survey id to SurveyOptions instead of the workflow info.
            MessagingCenter.Send(new MessageInfo { Id = vm.WorkflowInfo.SurveyId, Message = "OK" }, MenuType.SurveyOptions.ToString());
            return true;
        }
    }
}
