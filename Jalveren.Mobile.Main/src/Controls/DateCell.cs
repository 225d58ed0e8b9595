/*
 * A date question whose answer, SelectedDate, defaults to today and is edited with a DatePicker
 * placed first in the inherited Answer stack.
 */
using System;
using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Controls
{
    /// <summary>A date question answered with a DatePicker.</summary>
    public class DateCell : QuestionCell
    {
        public static readonly BindableProperty SelectedDateProperty =
            BindableProperty.Create(nameof(SelectedDate), typeof(DateTime), typeof(DateCell), DateTime.Today, BindingMode.TwoWay);

        public DateCell()
        {
            var datePicker = new DatePicker { AutomationId = "Answer" };
            // Two-way, so a picked date sets SelectedDate and a date set on the cell moves the
            // picker; CleanupControl removes the binding.
            Bind(datePicker, DatePicker.DateProperty, SelectedDateProperty, BindingMode.TwoWay);
            Answer.Children.Insert(0, datePicker);
        }

        public DateTime SelectedDate
        {
            get => (DateTime)GetValue(SelectedDateProperty);
            set => SetValue(SelectedDateProperty, value);
        }
    }
}
