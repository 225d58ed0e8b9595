using System;
using System.Collections.Generic;
using System.Linq;
using Jalveren.Core.Mobile;
using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Controls
{
    /// <summary>
    /// A multiple option question: a Switch per option, each row holding the option's text in a
    /// Label. The answer is the ids of the switched-on options, comma separated; the saved ones
    /// start switched on.
    /// </summary>
    public class MultiOptionCell : ValidatedQuestionCell
    {
        public static readonly BindableProperty SelectedOptionsProperty =
            BindableProperty.Create(nameof(SelectedOptions), typeof(string), typeof(MultiOptionCell), "", BindingMode.TwoWay,
                propertyChanged: (cell, old, value) => ((MultiOptionCell)cell).ShowSelected((string)value));

        readonly List<(ScreenQuestionOption Option, Switch Switch)> rows;
        Guid[] saved;
        bool showing;

        public MultiOptionCell(List<ScreenQuestionOption> options, Guid[] saved)
        {
            this.saved = saved ?? new Guid[0];
            rows = options.Select(o => (o, new Switch { AutomationId = o.Text })).ToList();
            var list = new StackLayout();
            EventHandler<ToggledEventArgs> toggled = (sender, e) =>
            {
                if (!showing) SelectedOptions = string.Join(",", rows.Where(r => r.Switch.IsToggled).Select(r => r.Option.SurveyOptionId));
            };
            foreach (var row in rows)
            {
                row.Switch.Toggled += toggled;
                OnCleanup(() => row.Switch.Toggled -= toggled);
                list.Children.Add(new StackLayout { Orientation = StackOrientation.Horizontal, Children = { row.Switch, new Label { Text = row.Option.Text } } });
            }
            Answer.Children.Insert(0, OptionsView(list));
            SelectedOptions = string.Join(",", this.saved);
        }

        protected virtual View OptionsView(StackLayout rows) => rows;

        void ShowSelected(string optionIds)
        {
            var ids = (optionIds ?? "").Split(',');
            showing = true;
            rows.ForEach(r => r.Switch.IsToggled = ids.Contains(r.Option.SurveyOptionId.ToString()));
            showing = false;
        }

        /// <summary>
        /// The view model's selection starts empty: when the cell is first bound to it, the saved
        /// options are handed to the view model so that they stay chosen until changed.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext == null || saved == null) return;
            if (string.IsNullOrEmpty(SelectedOptions)) SelectedOptions = string.Join(",", saved);
            saved = null;
        }

        public string SelectedOptions
        {
            get => (string)GetValue(SelectedOptionsProperty);
            set => SetValue(SelectedOptionsProperty, value);
        }
    }
}
