/*
 * A base for question cells that show a validation message: a Label, one-way bound to Validation,
 * added at the end of Answer.
 */
using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Controls
{
    /// <summary>A question cell that shows the view model's validation message below its answer.</summary>
    public abstract class ValidatedQuestionCell : QuestionCell
    {
        public static readonly BindableProperty ValidationProperty =
            BindableProperty.Create(nameof(Validation), typeof(string), typeof(ValidatedQuestionCell), "");

        /// <summary>
        /// Runs before the derived constructor, so this label is added first, and derived cells
        /// insert their answer views at index 0 to keep it below them.
        /// </summary>
        protected ValidatedQuestionCell()
        {
            var validationLabel = new Label { AutomationId = "Validation" };
            Bind(validationLabel, Xamarin.Forms.Label.TextProperty, ValidationProperty, BindingMode.OneWay);
            Answer.Children.Add(validationLabel);
        }

        public string Validation
        {
            get => (string)GetValue(ValidationProperty);
            set => SetValue(ValidationProperty, value);
        }
    }
}
