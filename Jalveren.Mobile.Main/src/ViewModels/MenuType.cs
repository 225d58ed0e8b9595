namespace Jalveren.Mobile.Main.Viewmodels
{
    /// <summary>
    /// Values are explicit and contiguous from 0 to 33, so a member keeps its number if others are
    /// reordered. Insert new members at the end to keep the existing numbers stable.
    /// </summary>
    public enum MenuType
    {
        Home = 0, //home
        About = 1, //about tile
        Surveys = 2, //surveys tile
        SurveyResults = 3, //tile results
        SurveyResultSummary = 4, //after done uploading
        SurveySearchResultSummary = 5, //after search
        Tasks = 6, //tasks tile
        Settings = 7, //settings tile
        Questions = 8, //questions after login

        QuestionsCompete = 9, //questions to upload
        SurveyOptions = 10, //new, resume, cancel,

        /// <summary>
        /// The ResponseCreate_Get members follow the order of picking a response target: route,
        /// then location, then respondent.
        /// </summary>
        ResponseCreate_GetRoute = 11,
        ResponseCreate_GetLocation = 12,
        ResponseCreate_GetRespondent = 13,

        ResponseCreate_AddLocation = 14,
        ResponseCreate_AddRespondent = 15,

        RouteSearch = 16,
        OutletSearch = 17,
        RespondentSearch = 18,

        Sync = 19,
        Logout = 20,

        RouteLocations = 21,
        LocationRespondents = 22,
        ScoutTaskConfirm = 23,

        Utility = 24,

        AddLocationSelectParent = 25,
        AddLocationEdit = 26,

        AddRespondentSelectLocation = 27,
        AddRespondentEdit = 28,

        ViewRoutes = 29,

        SettingsOptions = 30,
        SettingsChangePW = 31,
        SettingsViewSettings = 32,

        Forms = 33,
    }
}
