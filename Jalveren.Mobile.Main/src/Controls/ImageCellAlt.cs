/*
 * An image question: a button takes a picture with the camera provider and stores it in
 * ImageSourceAlt, and an Image below the button shows that source.
 */
using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Controls
{
    /// <summary>An image question: the answer is a picture taken with the device's camera.</summary>
    public class ImageCellAlt : QuestionCell
    {
        public static readonly BindableProperty ImageSourceAltProperty =
            BindableProperty.Create(nameof(ImageSourceAlt), typeof(ImageSource), typeof(ImageCellAlt), null, BindingMode.TwoWay);

        public ImageCellAlt()
        {
            var button = PictureButton("Answer", ImageSourceAltProperty);
            button.Text = "Take picture";
            var image = new Image();
            // One-way, so the Image only shows what the button or a binding on the cell sets and
            // never writes back.
            Bind(image, Image.SourceProperty, ImageSourceAltProperty, BindingMode.OneWay);
            Answer.Children.Insert(0, button);
            Answer.Children.Insert(1, image);
        }

        public ImageSource ImageSourceAlt
        {
            get => (ImageSource)GetValue(ImageSourceAltProperty);
            set => SetValue(ImageSourceAltProperty, value);
        }
    }
}
