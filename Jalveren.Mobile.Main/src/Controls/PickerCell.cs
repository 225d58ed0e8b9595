/*
 * A single option question whose answer, SelectedValue, is the chosen option's id as text. The
 * Picker and SelectedValue stay in step both ways: the SelectedIndexChanged handler sets the
 * property, and a change of the property calls ShowSelected.
 */
using System;
using System.Collections.Generic;
using Jalveren.Core.Mobile;
using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Controls
{
    /// <summary>A single option question answered with a Picker; the answer is the option's id.</summary>
    public class PickerCell : ValidatedQuestionCell
    {
        public static readonly BindableProperty SelectedValueProperty =
            BindableProperty.Create(nameof(SelectedValue), typeof(string), typeof(PickerCell), "", BindingMode.TwoWay,
                propertyChanged: (cell, old, value) => ((PickerCell)cell).ShowSelected((string)value));

        readonly List<ScreenQuestionOption> options;
        readonly Picker picker = new Picker { AutomationId = "Answer", ItemDisplayBinding = new Binding(nameof(ScreenQuestionOption.Text)) };

        public PickerCell(List<ScreenQuestionOption> options)
        {
            this.options = options;
            picker.ItemsSource = options;
            EventHandler selected = (sender, e) =>
            {
                // An index of -1 (nothing selected) leaves SelectedValue as it was; picking index
                // 2 sets it to the id of options[2].
                if (picker.SelectedIndex >= 0) SelectedValue = options[picker.SelectedIndex].SurveyOptionId.ToString();
            };
            picker.SelectedIndexChanged += selected;
            OnCleanup(() => picker.SelectedIndexChanged -= selected);
            Answer.Children.Insert(0, picker);
        }

        /// <summary>
        /// An empty or unknown id makes FindIndex return -1, which clears the picker's selection.
        /// </summary>
        void ShowSelected(string optionId) =>
            picker.SelectedIndex = options.FindIndex(o => o.SurveyOptionId.ToString() == optionId);

        /// <summary>
        /// Title goes straight to the Picker and is not a bindable property.
        /// </summary>
        public string Title { get => picker.Title; set => picker.Title = value; }

        public string SelectedValue
        {
            get => (string)GetValue(SelectedValueProperty);
            set => SetValue(SelectedValueProperty, value);
        }
    }
}
