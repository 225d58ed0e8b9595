using System.Threading.Tasks;

namespace Jalveren.Core.Mobile
{
    /// <summary>
    /// The device's location, implemented by the platform head and resolved through Xamarin.Forms'
    /// DependencyService: whether location can be had on the device, and the latest position
    /// (null when none is known yet).
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(
        Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public interface IJalverenGeoLocation
    {
        bool IsGeoLocationEnabledOnDevice();

        Task<GeoRefPosition> GetGeoPositionAsync();
    }
}
