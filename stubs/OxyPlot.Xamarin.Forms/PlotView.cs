// Stand-in for OxyPlot.Xamarin.Forms' PlotView (a renderer that draws an OxyPlot model): a plain
// Xamarin.Forms View that holds the model in its bindable Model property and draws nothing.
using OxyPlot;

namespace OxyPlot.Xamarin.Forms
{
    public class PlotView : global::Xamarin.Forms.View
    {
        public static readonly global::Xamarin.Forms.BindableProperty ModelProperty =
            global::Xamarin.Forms.BindableProperty.Create(nameof(Model), typeof(PlotModel), typeof(PlotView));

        public PlotModel Model
        {
            get => (PlotModel)GetValue(ModelProperty);
            set => SetValue(ModelProperty, value);
        }
    }
}
