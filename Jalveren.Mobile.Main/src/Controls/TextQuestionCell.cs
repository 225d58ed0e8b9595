/*
 * A text question whose answer, Text, is two-way bound to an Entry placed first in Answer, ahead
 * of the validation label the base class adds.
 */
using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Controls
{
    /// <summary>A text question: the answer is typed into an Entry.</summary>
    public class TextQuestionCell : ValidatedQuestionCell
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(TextQuestionCell), null, BindingMode.TwoWay);

        public TextQuestionCell()
        {
            var entry = new Entry { AutomationId = "Answer" };
            // CleanupControl removes this binding along with the rest.
            Bind(entry, Entry.TextProperty, TextProperty, BindingMode.TwoWay);
            Answer.Children.Insert(0, entry);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
    }
}
