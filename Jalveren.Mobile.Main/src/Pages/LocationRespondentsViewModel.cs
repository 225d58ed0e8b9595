/*
 * Loads the respondents of one location and a heading that names the location, both fetched from
 * the settings service by the location id given to the constructor.
 */
using Jalveren.Core.Mobile;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalveren.Mobile.Main.Pages
{
    public class LocationRespondentsViewModel
    {
        public LocationRespondentsViewModel(Guid locationId)
        {
            Respondents = SettingsServiceM.AllLocationRespondents(locationId).ToList();
            var location = SettingsServiceM.GetLocationInfo(locationId);
            Location = $"Respondents in location {location.Name}";
        }

        public string Title { get; set; }
        public string Location { get; set; }
        public List<RespondentInfo> Respondents { get; set; }
    }
}
