using System.Threading.Tasks;

namespace Jalveren.Core.Mobile
{
    /// <summary>
    /// The device's camera, implemented by the platform head and resolved through Xamarin.Forms'
    /// DependencyService: the folder its pictures are saved in (image answers and the attachment
    /// push read them from there) and taking a picture, which answers the saved picture's path.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(
        Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public interface ICameraProvider
    {
        string ImageDirectory();

        Task<string> TakePicture();
    }
}
