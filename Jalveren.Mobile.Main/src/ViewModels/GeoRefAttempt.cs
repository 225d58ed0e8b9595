/*
 * Records one geo reference attempt as a position, a message and a status. The constructor sets
 * all three, and the survey response workflow info carries an instance as its GeoRef.
 */
namespace Jalveren.Mobile.Main.Viewmodels
{
    using Jalveren.Core.Mobile;
    public class GeoRefAttempt
    {
        public GeoRefAttempt(GeoRefPosition position, string message, GeoRefAttemptStatus status)
        {
            Position = position;
            Message = message;
            Status = status;
        }

        public GeoRefPosition Position { get; set; }

        public string Message { get; set; }

        public GeoRefAttemptStatus Status { get; set; }


    }
}
