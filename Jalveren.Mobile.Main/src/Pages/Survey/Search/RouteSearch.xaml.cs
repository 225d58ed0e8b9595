/*
 * Runs the route step that opens the survey-response workflow. A route view model built from the
 * workflow info supplies Routes, shown by name. Tapping a row stores its Id as RouteId, and the
 * confirm button sends the workflow info under the GetRoute key. The hardware back press sends the
 * result of With() under that same key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalveren.Mobile.Main.Viewmodels;
using Jalveren.Core.Mobile;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Connectivity;

namespace Jalveren.Mobile.Main.Pages.Survey.Search
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RouteSearch : ContentPage
    {
        /// <summary>
        /// Shared by every handler; RouteId set by a tap stays here until confirm sends it.
        /// </summary>
        SurveyResponseCreate_GetRouteViewModel _vm;


        public RouteSearch(SurveyResponseCreateWorkflowInfo workflowInf)
        {
            InitializeComponent();
            _vm = new SurveyResponseCreate_GetRouteViewModel(workflowInf);
            BindingContext = _vm;
            BindRoute();
            btnConfirmRoute.Clicked += btnConfirmRoute_Clicked;
            RouteListView.ItemTapped += ListRouteSelected;

        }

        private void btnConfirmRoute_Clicked(object sender, EventArgs e)
        {
            MessagingCenter.Send(_vm.WorkflowInfo, MenuType.ResponseCreate_GetRoute.ToString());
        }

        void ListRouteSelected(object sender, ItemTappedEventArgs e)
        {

            // Rows here are RouteLookupItem, unlike the LookupItem rows on the outlet and
            // respondent pages; any other tapped type is ignored.
            var lookupsItem = e.Item as RouteLookupItem;

            if (lookupsItem != null)
                _vm.WorkflowInfo.RouteId = Guid.Parse(lookupsItem.Id);
        }

        /// <summary>
        /// Binds only Name to each cell and copies the routes into a new list typed as
        /// RouteLookupItem.
        /// </summary>
        private void BindRoute()
        {
            DataTemplate cell = new DataTemplate(typeof(TextCell));
            cell.SetBinding(TextCell.TextProperty, "Name");

            RouteScrollView.IsVisible = true;
            RouteListView.ItemTemplate = cell;

            var items = new List<RouteLookupItem>();
            foreach (var locList in _vm.Routes)
            {
                items.Add(locList);
            }
            RouteListView.ItemsSource = items;
        }

        /// <summary>
        /// Case-insensitive substring filter over Name; blank text rebinds the complete route
        /// collection.
        /// </summary>
        void SearchBar_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            RouteListView.BeginRefresh();
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
                RouteListView.ItemsSource = _vm.Routes;
            else
                RouteListView.ItemsSource = _vm.Routes.Where(i => i.Name.ToLower().Contains(e.NewTextValue.ToLower()));
            RouteListView.EndRefresh();
        }
        /// <summary>
        /// Consumes the back press, so the platform never pops this page itself.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            MessagingCenter.Send(_vm.WorkflowInfo.With(), MenuType.ResponseCreate_GetRoute.ToString());
            return true;
        }
    }
}
