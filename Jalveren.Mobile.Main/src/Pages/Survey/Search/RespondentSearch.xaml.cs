/*
 * Runs the respondent step of the survey-response workflow, following the same pattern as the
 * outlet and route pages. A view model built from the incoming workflow info supplies Respondents
 * for the list. Tapping a row sets RespondentId, the confirm button sends the workflow info under
 * the GetRespondent key, and a search bar filters the list by name.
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
	public partial class RespondentSearch : ContentPage
    {
        /// <summary>
        /// Holds the workflow info that the tap handler changes and the confirm handler sends on.
        /// </summary>
        SurveyResponseCreate_GetRespondentViewModel _vm;
        public RespondentSearch(SurveyResponseCreateWorkflowInfo workflowInf)
        {
            InitializeComponent();
            _vm = new SurveyResponseCreate_GetRespondentViewModel(workflowInf);
            BindingContext = _vm;
            BindRespondent();
            btnConfirmRespondent.Clicked += btnConfirmRespondent_Clicked;
            RespondentListView.ItemTapped += ListRespondentSelected;

        }

        /// <summary>
        /// Shows each respondent's Name in a TextCell and copies the view model's respondents into
        /// a new list before binding it.
        /// </summary>
        private void BindRespondent()
        {
            DataTemplate cell = new DataTemplate(typeof(TextCell));
            cell.SetBinding(TextCell.TextProperty, "Name");

            RespondentScrollView.IsVisible = true;
            RespondentListView.ItemTemplate = cell;

            var items = new List<LookupItem>();
            foreach (var locList in _vm.Respondents)
            {
                items.Add(locList);
            }
            RespondentListView.ItemsSource = items;
        }

        /// <summary>
        /// Matches by lowercasing both sides, so "ann" keeps "Joanne" and "ANNA". Whitespace-only
        /// input shows every respondent again.
        /// </summary>
        void SearchBar_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            RespondentListView.BeginRefresh();
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
                RespondentListView.ItemsSource = _vm.Respondents;
            else
                RespondentListView.ItemsSource = _vm.Respondents.Where(i => i.Name.ToLower().Contains(e.NewTextValue.ToLower()));
            RespondentListView.EndRefresh();
        }


        /// <summary>
        /// Navigation happens only here; tapping a row alone does not move on.
        /// </summary>
        void btnConfirmRespondent_Clicked(object sender, EventArgs e)
        {
            MessagingCenter.Send(_vm.WorkflowInfo, MenuType.ResponseCreate_GetRespondent.ToString());
        }

        void ListRespondentSelected(object sender, ItemTappedEventArgs e)
        {

            // The tapped item's string Id is parsed into a Guid and stored as RespondentId; other
            // item types are ignored.
            var lookupsItem = e.Item as LookupItem;

            if (lookupsItem != null)
                _vm.WorkflowInfo.RespondentId = Guid.Parse(lookupsItem.Id);
        }

    }
}
