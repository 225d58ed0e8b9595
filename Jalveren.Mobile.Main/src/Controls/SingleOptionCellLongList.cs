/*
 * A single option question shown as a ListView with one TextCell per option, showing the option's
 * Text. SelectedOption holds the chosen option's id as text. The ItemSelected handler sets it, and
 * ShowSelected moves the list's SelectedItem when the property changes.
 */
using System;
using System.Collections.Generic;
using Jalveren.Core.Mobile;
using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Controls
{
    /// <summary>
    /// A single option question with many options, chosen from a ListView; the answer is the
    /// option's id.
    /// </summary>
    public class SingleOptionCellLongList : ValidatedQuestionCell
    {
        public static readonly BindableProperty SelectedOptionProperty =
            BindableProperty.Create(nameof(SelectedOption), typeof(string), typeof(SingleOptionCellLongList), "", BindingMode.TwoWay,
                propertyChanged: (cell, old, value) => ((SingleOptionCellLongList)cell).ShowSelected((string)value));

        readonly List<ScreenQuestionOption> options;
        readonly ListView list = new ListView { AutomationId = "Answer" };

        public SingleOptionCellLongList(List<ScreenQuestionOption> options)
        {
            this.options = options;
            list.ItemTemplate = new DataTemplate(typeof(TextCell));
            // The binding is set on the template, so every TextCell made from it shows its own
            // option's Text.
            list.ItemTemplate.SetBinding(TextCell.TextProperty, nameof(ScreenQuestionOption.Text));
            list.ItemsSource = options;
            EventHandler<SelectedItemChangedEventArgs> selected = (sender, e) =>
            {
                // Deselecting gives a null SelectedItem, which fails the type pattern and leaves
                // SelectedOption as it was.
                if (e.SelectedItem is ScreenQuestionOption option) SelectedOption = option.SurveyOptionId.ToString();
            };
            list.ItemSelected += selected;
            OnCleanup(() => list.ItemSelected -= selected);
            Answer.Children.Insert(0, list);
        }

        /// <summary>
        /// An empty or unknown id makes Find return null, which clears the list's selection.
        /// </summary>
        void ShowSelected(string optionId) =>
            list.SelectedItem = options.Find(o => o.SurveyOptionId.ToString() == optionId);

        public string SelectedOption
        {
            get => (string)GetValue(SelectedOptionProperty);
            set => SetValue(SelectedOptionProperty, value);
        }
    }
}
