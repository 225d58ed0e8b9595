/*
 * Runs the outlet step of the survey-response workflow. The page wraps the incoming workflow info
 * in a location view model and fills a list with its route locations. Tapping a row only records
 * that row's Id as LocationId on the shared workflow info. The confirm button sends the workflow
 * info under the GetLocation key, and a search bar narrows the list by name.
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
	public partial class OutletSearch : ContentPage
    {
        /// <summary>
        /// Owns the workflow info for this step; every handler reads or writes through it.
        /// </summary>
        SurveyResponseCreate_GetLocationViewModel _vm;
        public OutletSearch(SurveyResponseCreateWorkflowInfo workflowInf)
        {
            InitializeComponent();
            _vm = new SurveyResponseCreate_GetLocationViewModel(workflowInf);
            BindingContext = _vm;
            BindOutlet();
            btnConfirmOutlet.Clicked += btnConfirmOutlet_Clicked;
            OutletListView.ItemTapped += ListOutletSelected;

        }
        /// <summary>
        /// Sends whatever LocationId is on the workflow info at this moment; if no row was tapped
        /// it keeps its earlier value.
        /// </summary>
        void btnConfirmOutlet_Clicked(object sender, EventArgs e)
        {
            MessagingCenter.Send(_vm.WorkflowInfo, MenuType.ResponseCreate_GetLocation.ToString());
        }

        void ListOutletSelected(object sender, ItemTappedEventArgs e)
        {

            // Taps on items that are not LookupItem leave the workflow unchanged.
            var lookupsItem = e.Item as LookupItem;

            if (lookupsItem != null)
                _vm.WorkflowInfo.LocationId = Guid.Parse(lookupsItem.Id);
        }

        /// <summary>
        /// Each row shows only the item's Name. The locations are copied into a new list, so the
        /// view model's collection is not handed to the ListView here.
        /// </summary>
        private void BindOutlet()
        {
            DataTemplate cell = new DataTemplate(typeof(TextCell));
            cell.SetBinding(TextCell.TextProperty, "Name");

            OutletScrollView.IsVisible = true;
            OutletListView.ItemTemplate = cell;

            var items = new List<LookupItem>();
            foreach (var locList in _vm.RouteLocations)
            {
                items.Add(locList);
            }
            OutletListView.ItemsSource = items;
        }

        /// <summary>
        /// Filtering is case-insensitive substring matching: typing "mar" keeps "Market St" and
        /// "Seamart". Blank or whitespace text restores the full collection.
        /// </summary>
        void SearchBar_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            OutletListView.BeginRefresh();
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
                OutletListView.ItemsSource = _vm.RouteLocations;
            else
                OutletListView.ItemsSource = _vm.RouteLocations.Where(i => i.Name.ToLower().Contains(e.NewTextValue.ToLower()));
            OutletListView.EndRefresh();
        }
        /// <summary>
        /// Returning true consumes the back press. The result of With() on the workflow info is
        /// sent under the GetRoute key, which steps back to route selection.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            MessagingCenter.Send(_vm.WorkflowInfo.With(), MenuType.ResponseCreate_GetRoute.ToString());
            return true;
        }
    }
}
