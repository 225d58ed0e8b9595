/*
 * Holds an image source for display together with the path of its file.
 */
namespace Jalveren.Mobile.Main.Services
{
    using Xamarin.Forms;
    using System;

    public class CameraResult
    {
        public ImageSource Picture { get; set; }
        public String FilePath { get; set; }
    }
}
