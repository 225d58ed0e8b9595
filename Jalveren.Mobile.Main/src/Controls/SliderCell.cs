/*
 * A rating question: a Slider from min to max, two-way bound to the whole-number SelectedValue,
 * followed by a Label that shows that value.
 */
using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Controls
{
    /// <summary>A rating question answered with a Slider from min to max; the answer is a whole number.</summary>
    public class SliderCell : QuestionCell
    {
        public static readonly BindableProperty SelectedValueProperty =
            BindableProperty.Create(nameof(SelectedValue), typeof(int), typeof(SliderCell), 0, BindingMode.TwoWay);

        public SliderCell(int min, int max)
        {
            var valueLabel = new Label();
            var slider = new Slider(min, max, min) { AutomationId = "Answer" };
            // The slider's Value is a double and SelectedValue is an int, so the binding converts
            // between them in both directions.
            Bind(slider, Slider.ValueProperty, SelectedValueProperty, BindingMode.TwoWay);
            Bind(valueLabel, Xamarin.Forms.Label.TextProperty, SelectedValueProperty, BindingMode.OneWay);
            Answer.Children.Insert(0, slider);
            Answer.Children.Insert(1, valueLabel);
        }

        public int SelectedValue
        {
            get => (int)GetValue(SelectedValueProperty);
            set => SetValue(SelectedValueProperty, value);
        }

        /// <summary>
        /// FontSize and CommentLabelHeightRequest style the inherited comment label, not the slider
        /// or the value label.
        /// </summary>
        public double FontSize { get => CommentLabel.FontSize; set => CommentLabel.FontSize = value; }
        public double CommentLabelHeightRequest { get => CommentLabel.HeightRequest; set => CommentLabel.HeightRequest = value; }
    }
}
