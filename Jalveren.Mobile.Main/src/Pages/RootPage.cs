/*
 * Runs the app's top-level screen switching: a master-detail shell whose Master holds the menu and
 * whose Detail is replaced by a new page for each destination. Navigation requests arrive as
 * MessagingCenter messages named after MenuType values, and each subscription forwards to
 * NavigateAsync or, for survey-response workflow steps, to NavigateSurveyResponse. Both routes
 * first show a login page while the isloggedin application property is false, and SyncPage until
 * the initial sync is complete. NavigateAsync also reads an enablenavigation flag kept in
 * Application.Current.Properties, which a separate message toggles, and asks before leaving a
 * screen while that flag is false. The constructor sets the flag, wires up the subscriptions and
 * then shows either a permissions page or Home.
 */
using System;
using System.Linq;

using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Pages
{
    /*  
     * https://developer.xamarin.com/guides/xamarin-forms/user-interface/master-detail-page/
     */
    public class RootPage : MasterDetailPage
    {
        /// <summary>
        /// Shell page: the menu sits in Master and every screen change replaces Detail. Each screen
        /// goes inside a JalverenNavigationPage, so it gets its own navigation stack.
        /// </summary>
        public RootPage()
        {
            // The EnableNavigation getter casts the stored property to bool, so the key has to be
            // written before anything reads it; setting it here, ahead of the first NavigateAsync
            // call, also means the first screen change never shows the unsaved-screen prompt.
            EnableNavigation = true;
            // The menu page receives this shell so it can ask it to navigate.
            Master = new MenuPage(this);

            // This view model supplies the shell's title and menu icon through binding.
            BindingContext = new Viewmodels.ViewModelBaseWithCommonProperties()
            {
                Title = "Jalveren",

                //platform-specific
                Icon = "ic_view_headline_white_24dp.png"
            };

            // Subscriptions are registered before the first screen is chosen, so pages built from
            // here on can already send navigation messages.
            InitRootPageMessaging();

            // Waits for the permission check to finish before the constructor continues; Item1
            // says whether the required permissions are granted, and Item2 is handed unchanged to
            // the permissions page.
            var results= Services.PermissionUtilities.JalverenPermissionsEnabled().Result;
            var check = results.Item1;
            if (!check)
            {
                // The permissions page is set directly as Detail, without a
                // JalverenNavigationPage, and the login and sync checks in NavigateAsync are not
                // applied to it.
                Detail = new Login.Permissions(results.Item2);
            }
            else
            {
                // NavigateAsync is async void and is not awaited here, so the constructor returns
                // while Home may still be loading; if the user is not logged in, this call ends up
                // showing a login page instead.
                NavigateAsync(Mobile.Main.Viewmodels.MenuType.Home);
            }
        }

        //placing in IApp properties causes issues with IWfs (do not know why)
        //use this instead
        private bool EnableNavigation
        {
            // The value is unboxed with a cast, so the key must already hold a bool.
            get { return (bool)Application.Current.Properties["enablenavigation"]; }
            set { Application.Current.Properties["enablenavigation"] = value; }
        }


        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        //https://forums.xamarin.com/discussion/9119/masterdetail-page-navigation-within-page-from-master
        private void InitRootPageMessaging()
        {
            // The sender object itself carries the new flag value; a page with unsaved answers can
            // send false here so that a later NavigateAsync call asks before replacing it.
            MessagingCenter.Subscribe<MessageEnableNav>(this, "EnableNavigation",
               (enable) =>
               {
                   EnableNavigation = enable.EnableNavigation;
               });

            // Each message name is the ToString of a MenuType member, so renaming an enum member
            // changes the message string, and every sender must use the same name. The sender is a
            // MessageInfo whose Id and Option1 become pageId and option1Id.
            MessagingCenter.Subscribe<MessageInfo>(this, Mobile.Main.Viewmodels.MenuType.SurveyOptions.ToString(), (arg) =>
            {
                NavigateAsync(Mobile.Main.Viewmodels.MenuType.SurveyOptions, pageId: arg.Id);
            });

            MessagingCenter.Subscribe<MessageInfo>(this, Mobile.Main.Viewmodels.MenuType.Questions.ToString(), (arg) =>
            {
                // Questions is one of the routes that also pass Option1; a missing Id is tolerated
                // here because the Questions case checks HasValue.
                NavigateAsync(Mobile.Main.Viewmodels.MenuType.Questions, pageId: arg.Id, option1Id:arg.Option1);
            });

            MessagingCenter.Subscribe<MessageInfo>(this, Mobile.Main.Viewmodels.MenuType.Forms.ToString(), (arg) =>
            {
                NavigateAsync(Mobile.Main.Viewmodels.MenuType.Forms, pageId: arg.Id);
            });

            MessagingCenter.Subscribe<MessageInfo>(this, Mobile.Main.Viewmodels.MenuType.QuestionsCompete.ToString(), (arg) =>
            {
                NavigateAsync(Mobile.Main.Viewmodels.MenuType.QuestionsCompete, pageId: arg.Id);
            });

            MessagingCenter.Subscribe<MessageInfo>(this, Mobile.Main.Viewmodels.MenuType.Surveys.ToString(), (arg) =>
            {
                // Surveys, Home and Sync ignore the message's Id, since their pages take no
                // arguments.
                NavigateAsync(Mobile.Main.Viewmodels.MenuType.Surveys);
            });

            MessagingCenter.Subscribe<MessageInfo>(this, Mobile.Main.Viewmodels.MenuType.SurveyResults.ToString(), (arg) =>
            {
                NavigateAsync(Mobile.Main.Viewmodels.MenuType.SurveyResults, pageId: arg.Id);
            });

            MessagingCenter.Subscribe<MessageInfo>(this, Mobile.Main.Viewmodels.MenuType.Utility.ToString(), (arg) =>
            {
                NavigateAsync(Mobile.Main.Viewmodels.MenuType.Utility, pageId: arg.Id);
            });

            MessagingCenter.Subscribe<MessageInfo>(this, Mobile.Main.Viewmodels.MenuType.SurveyResultSummary.ToString(), (arg) =>
            {
                NavigateAsync(Mobile.Main.Viewmodels.MenuType.SurveyResultSummary, pageId: arg.Id);
            });

            MessagingCenter.Subscribe<MessageInfo>(this, Mobile.Main.Viewmodels.MenuType.SurveySearchResultSummary.ToString(), (arg) =>
            {
                NavigateAsync(Mobile.Main.Viewmodels.MenuType.SurveySearchResultSummary, pageId: arg.Id);
            });

            MessagingCenter.Subscribe<MessageInfo>(this, Mobile.Main.Viewmodels.MenuType.Home.ToString(), (arg) =>
            {
                NavigateAsync(Mobile.Main.Viewmodels.MenuType.Home);
            });

            MessagingCenter.Subscribe<MessageInfo>(this, Mobile.Main.Viewmodels.MenuType.Sync.ToString(), (arg) =>
            {
                NavigateAsync(Mobile.Main.Viewmodels.MenuType.Sync);
            });

            MessagingCenter.Subscribe<MessageInfo>(this, Mobile.Main.Viewmodels.MenuType.RouteLocations.ToString(), (arg) =>
            {
                NavigateAsync(Mobile.Main.Viewmodels.MenuType.RouteLocations, pageId: arg.Id);
            });

            MessagingCenter.Subscribe<MessageInfo>(this, Mobile.Main.Viewmodels.MenuType.LocationRespondents.ToString(), (arg) =>
            {
                NavigateAsync(Mobile.Main.Viewmodels.MenuType.LocationRespondents, pageId: arg.Id);
            });

            MessagingCenter.Subscribe<MessageInfo>(this, Mobile.Main.Viewmodels.MenuType.ScoutTaskConfirm.ToString(), (arg) =>
            {
                NavigateAsync(Mobile.Main.Viewmodels.MenuType.ScoutTaskConfirm, pageId: arg.Id);
            });

            MessagingCenter.Subscribe<MessageInfo>(this, Mobile.Main.Viewmodels.MenuType.AddLocationSelectParent.ToString(), (arg) =>
            {
                NavigateAsync(Mobile.Main.Viewmodels.MenuType.AddLocationSelectParent, pageId: arg.Id);
            });

            MessagingCenter.Subscribe<MessageInfo>(this, Mobile.Main.Viewmodels.MenuType.AddLocationEdit.ToString(), (arg) =>
            {
                // AddLocationEdit reads both pageId.Value and option1Id.Value, so the sender must
                // fill both Id and Option1.
                NavigateAsync(Mobile.Main.Viewmodels.MenuType.AddLocationEdit, pageId: arg.Id, option1Id: arg.Option1);
            });

            MessagingCenter.Subscribe<MessageInfo>(this, Mobile.Main.Viewmodels.MenuType.AddRespondentSelectLocation.ToString(), (arg) =>
            {
                NavigateAsync(Mobile.Main.Viewmodels.MenuType.AddRespondentSelectLocation, pageId: arg.Id);
            });

            MessagingCenter.Subscribe<MessageInfo>(this, Mobile.Main.Viewmodels.MenuType.AddRespondentEdit.ToString(), (arg) =>
            {
                // AddRespondentEdit uses only Option1; its Id is passed along but not read by that
                // case.
                NavigateAsync(Mobile.Main.Viewmodels.MenuType.AddRespondentEdit, pageId: arg.Id, option1Id:arg.Option1);
            });

            MessagingCenter.Subscribe<MessageInfo>(this, Mobile.Main.Viewmodels.MenuType.ViewRoutes.ToString(), (arg) =>
            {
                NavigateAsync(Mobile.Main.Viewmodels.MenuType.ViewRoutes, pageId: arg.Id, option1Id:arg.Option1);
            });

            MessagingCenter.Subscribe<MessageInfo>(this, Mobile.Main.Viewmodels.MenuType.SettingsOptions.ToString(), (arg) =>
            {
                NavigateAsync(Mobile.Main.Viewmodels.MenuType.SettingsOptions, pageId: arg.Id, option1Id: arg.Option1);
            });

            MessagingCenter.Subscribe<MessageInfo>(this, Mobile.Main.Viewmodels.MenuType.SettingsChangePW.ToString(), (arg) =>
            {
                NavigateAsync(Mobile.Main.Viewmodels.MenuType.SettingsChangePW, pageId: arg.Id, option1Id: arg.Option1);
            });

            // Survey-response workflow messages carry a SurveyResponseCreateWorkflowInfo as
            // sender, and each target page receives that same object, which carries the workflow
            // state from one step to the next.
            MessagingCenter.Subscribe<Viewmodels.SurveyResponseCreateWorkflowInfo>(this, Mobile.Main.Viewmodels.MenuType.ResponseCreate_GetRoute.ToString(), (arg) =>
            {
                NavigateSurveyResponse(Viewmodels.MenuType.ResponseCreate_GetRoute, arg);
            });

            MessagingCenter.Subscribe<Viewmodels.SurveyResponseCreateWorkflowInfo>(this, Mobile.Main.Viewmodels.MenuType.ResponseCreate_GetLocation.ToString(), (arg) =>
            {
                NavigateSurveyResponse(Viewmodels.MenuType.ResponseCreate_GetLocation, arg);
            });

            MessagingCenter.Subscribe<Viewmodels.SurveyResponseCreateWorkflowInfo>(this, Mobile.Main.Viewmodels.MenuType.ResponseCreate_GetRespondent.ToString(), (arg) =>
            {
                NavigateSurveyResponse(Viewmodels.MenuType.ResponseCreate_GetRespondent, arg);
            });

            MessagingCenter.Subscribe<Viewmodels.SurveyResponseCreateWorkflowInfo>(this, Mobile.Main.Viewmodels.MenuType.ResponseCreate_AddLocation.ToString(), (arg) =>
            {
                NavigateSurveyResponse(Viewmodels.MenuType.ResponseCreate_AddLocation, arg);
            });

            MessagingCenter.Subscribe<Viewmodels.SurveyResponseCreateWorkflowInfo>(this, Mobile.Main.Viewmodels.MenuType.ResponseCreate_AddRespondent.ToString(), (arg) =>
            {
                NavigateSurveyResponse(Viewmodels.MenuType.ResponseCreate_AddRespondent, arg);
            });

            MessagingCenter.Subscribe<Viewmodels.SurveyResponseCreateWorkflowInfo>(this, Mobile.Main.Viewmodels.MenuType.OutletSearch.ToString(), (arg) =>
            {
                NavigateSurveyResponse(Viewmodels.MenuType.OutletSearch, arg);
            });

            MessagingCenter.Subscribe<Viewmodels.SurveyResponseCreateWorkflowInfo>(this, Mobile.Main.Viewmodels.MenuType.RouteSearch.ToString(), (arg) =>
            {
                NavigateSurveyResponse(Viewmodels.MenuType.RouteSearch, arg);
            });

            MessagingCenter.Subscribe<Viewmodels.SurveyResponseCreateWorkflowInfo>(this, Mobile.Main.Viewmodels.MenuType.RespondentSearch.ToString(), (arg) =>
            {
                NavigateSurveyResponse(Viewmodels.MenuType.RespondentSearch, arg);
            });


        }

        /// <summary>
        /// Casts the stored value to bool, so the isloggedin property must be set before any
        /// navigation runs.
        /// </summary>
        public static bool IsLoggedIn()
        {
            return (bool)Application.Current.Properties["isloggedin"];
        }

        /// <summary>
        /// Picks LoginLocal once the mobile settings are initialized and LoginServer otherwise;
        /// either page becomes Detail directly, without a navigation wrapper.
        /// </summary>
        public void NavigateToLogin()
        {
            if(Core.Mobile.MobileSettingsServiceM.isMobileInitialized())
                Detail = new LoginLocal();
            else
                Detail = new LoginServer();
        }

        /// <summary>
        /// Applies the same login and sync checks as NavigateAsync, but skips the unsaved-screen
        /// prompt and the debug log, and leaves the menu's IsPresented state unchanged.
        /// </summary>
        private void NavigateSurveyResponse(Viewmodels.MenuType id, Viewmodels.SurveyResponseCreateWorkflowInfo wfInfo)
        {
            if (!IsLoggedIn())
            {
                NavigateToLogin();
                return;
            }

            // Until the first sync has completed, every workflow step is redirected to SyncPage.
            if (!Core.Mobile.MobileSettingsServiceM.initialSyncComplete())
            {
                Detail = new SyncPage();
                return;
            }

            Page page = null;

            // Each case wraps the step page in its own JalverenNavigationPage, giving it a fresh
            // navigation stack.
            switch (id)
            {
                case Viewmodels.MenuType.ResponseCreate_GetRoute:
                    page = new JalverenNavigationPage(new Pages.Survey.ResponseCreate_GetRoute(wfInfo));
                    break;
                case Viewmodels.MenuType.ResponseCreate_GetLocation:
                    page = new JalverenNavigationPage(new Pages.Survey.ResponseCreate_GetLocation(wfInfo));
                    break;
                case Viewmodels.MenuType.ResponseCreate_GetRespondent:
                    page = new JalverenNavigationPage(new Pages.Survey.ResponseCreate_GetRespondent(wfInfo));
                    break;
                case Viewmodels.MenuType.ResponseCreate_AddLocation:
                    page = new JalverenNavigationPage(new Pages.Survey.ResponseCreate_AddLocation(wfInfo));
                    break;
                case Viewmodels.MenuType.OutletSearch:
                    page = new JalverenNavigationPage(new Pages.Survey.Search.OutletSearch(wfInfo));
                    break;
                case Viewmodels.MenuType.RouteSearch:
                    page = new JalverenNavigationPage(new Pages.Survey.Search.RouteSearch(wfInfo));
                    break;
                case Viewmodels.MenuType.RespondentSearch:
                    page = new JalverenNavigationPage(new Pages.Survey.Search.RespondentSearch(wfInfo));
                    break;
                case Viewmodels.MenuType.ResponseCreate_AddRespondent:
                    page = new JalverenNavigationPage(new Pages.Survey.ResponseCreate_AddRespondent(wfInfo));
                    break;
            }

            // An id without a case here, such as Home, leaves the current Detail in place.
            if (page == null)
            {
                return;
            }
                
            Detail = page;
        }

        /// <summary>
        /// The checks run in a fixed order: login, then initial sync, then the unsaved-screen
        /// prompt, and only after these is the target page built. Because the method is async void,
        /// callers cannot await it, and an exception raised after the prompt is not returned to
        /// them.
        /// </summary>
        public async void NavigateAsync(Mobile.Main.Viewmodels.MenuType id, Guid? pageId = null, Guid? option1Id = null)
        {
            if (!IsLoggedIn())
            {
                NavigateToLogin();
                return;
            }

            // Sync is checked before the prompt, so an unsynced device reaches SyncPage even while
            // a screen is marked unsaved.
            if (!Core.Mobile.MobileSettingsServiceM.initialSyncComplete())
            {
                Detail = new Pages.SyncPage();
                return;
            }

            if (!EnableNavigation)
            {
                string cont = "Continue away from question screen, question(s) will not be saved?";
                string remain = "Remain on screen?";
                // With no cancel or destroy button, dismissing the sheet returns something other
                // than `remain`. Only an explicit "continue" leaves the unsaved screen.
                string action = await DisplayActionSheet("Survey screen has not been saved:", null, null, cont, remain);
                if(action != cont)
                    return;

                // Once the user chooses to continue, the flag is reset so later navigations do not
                // ask again until another message sets it to false.
                EnableNavigation = true;
            }

            // A null Guid? formats as an empty string, so Home with no ids logs "Rootpage navigate
            // Home - pageid :  - optionid : ".
            var message = string.Format("Rootpage navigate {0} - pageid : {1} - optionid : {2}", id, pageId, option1Id);
            Core.Mobile.MobileLogService.logDebug(Core.LogDetails.other("Rootpage navigate"), message);

            Page page = null;

            // The cases that read pageId.Value or option1Id.Value throw InvalidOperationException
            // when the caller left that argument null.
            switch (id)
            {
                case Mobile.Main.Viewmodels.MenuType.Home:
                    page = new JalverenNavigationPage(new HomePage());
                    break;
                case Mobile.Main.Viewmodels.MenuType.Surveys:
                    page = new JalverenNavigationPage(new ListSurveys());
                    break;
                case Mobile.Main.Viewmodels.MenuType.Tasks:
                    page = new JalverenNavigationPage(new TasksPage());
                    break;
                case Mobile.Main.Viewmodels.MenuType.Settings:
                    // Settings and ViewRoutes both open AssignedRoutes.
                    page = new JalverenNavigationPage(new AssignedRoutes());
                    break;
                case Mobile.Main.Viewmodels.MenuType.RouteLocations:
                    page = new JalverenNavigationPage(new RouteLocations(pageId.Value));
                    break;
                case Mobile.Main.Viewmodels.MenuType.LocationRespondents:
                    page = new JalverenNavigationPage(new LocationRespondents(pageId.Value));
                    break;
                case Mobile.Main.Viewmodels.MenuType.Forms:
                    page = new JalverenNavigationPage(new Pages.Survey.ListScreens(pageId.Value));
                    break;
                case Mobile.Main.Viewmodels.MenuType.Questions:
                    // Questions is the only case that checks for a missing pageId: without one,
                    // page stays null and nothing changes, and a missing option1Id is passed on as
                    // null.
                    if(pageId.HasValue)
                    {
                        if(option1Id.HasValue)
                            page = new JalverenNavigationPage(new QuestionScreen(pageId.Value, option1Id.Value));
                        else
                            page = new JalverenNavigationPage(new QuestionScreen(pageId.Value, null));
                    }
                    break;
                case Mobile.Main.Viewmodels.MenuType.QuestionsCompete:
                    page = new JalverenNavigationPage(new SurveyComplete(pageId.Value));
                    break;
                case Mobile.Main.Viewmodels.MenuType.SurveyOptions:
                    page = new JalverenNavigationPage(new Survey_Options(pageId.Value));
                    break;
                case Mobile.Main.Viewmodels.MenuType.SurveyResults:
                    page = new JalverenNavigationPage(new ListSurveyResults(pageId.Value));
                    break;
                case Mobile.Main.Viewmodels.MenuType.SurveyResultSummary:
                    page = new JalverenNavigationPage(new SurveyResultSummary(pageId.Value));
                    break;
                case Mobile.Main.Viewmodels.MenuType.SurveySearchResultSummary:
                    page = new JalverenNavigationPage(new Pages.Survey.Search.SearchDetail(pageId.Value));
                    break;
                case Mobile.Main.Viewmodels.MenuType.Sync:
                    page = new JalverenNavigationPage(new SyncPage());
                    break;
                // Clears the logged-in flag first, so every later navigation is sent to a login
                // page until the flag is set again; unlike NavigateToLogin, this always opens
                // LoginLocal and wraps it in a navigation page.
                case Mobile.Main.Viewmodels.MenuType.Logout:
                    Application.Current.Properties["isloggedin"] = false;
                    page = new JalverenNavigationPage(new LoginLocal());
                    break;
                case Mobile.Main.Viewmodels.MenuType.ScoutTaskConfirm:
                    page = new JalverenNavigationPage(new TaskConfirmPage(pageId.Value));
                    break;
                case Mobile.Main.Viewmodels.MenuType.AddLocationSelectParent:
                    page = new JalverenNavigationPage(new Pages.UtilitiesSync.AddLocation_SelectParent());
                    break;
                case Mobile.Main.Viewmodels.MenuType.AddLocationEdit:
                    // Needs both ids, in the order pageId then option1Id.
                    page = new JalverenNavigationPage(new Pages.UtilitiesSync.AddLocation_Edit(pageId.Value, option1Id.Value));
                    break;
                case Mobile.Main.Viewmodels.MenuType.AddRespondentSelectLocation:
                    page = new JalverenNavigationPage(new Pages.UtilitiesSync.AddRespondentSelectLocation());
                    break;
                case Mobile.Main.Viewmodels.MenuType.AddRespondentEdit:
                    // Reads only option1Id; pageId is ignored for this destination.
                    page = new JalverenNavigationPage(new Pages.UtilitiesSync.AddRespondent_Edit(option1Id.Value));
                    break;
                case Mobile.Main.Viewmodels.MenuType.ViewRoutes:
                    page = new JalverenNavigationPage(new AssignedRoutes());
                    break;
                // Utility and SettingsOptions fall through to the same settings page.
                case Mobile.Main.Viewmodels.MenuType.Utility:
                case Mobile.Main.Viewmodels.MenuType.SettingsOptions:
                    page = new JalverenNavigationPage(new Settings.SettingsOptions());
                    break;
                case Mobile.Main.Viewmodels.MenuType.SettingsChangePW:
                    page = new JalverenNavigationPage(new Settings.SettingsChangePassword());
                    break;
            }

            // A MenuType with no case, for example About, does nothing here, so Detail and the
            // menu state are left unchanged.
            if (page == null)
                return;

            // Replacing Detail discards the previous navigation stack along with its page.
            Detail = page;

            // On phones the master menu is closed so the new page is visible; on tablets the menu
            // keeps its current state.
            if(Xamarin.Forms.Device.Idiom != TargetIdiom.Tablet)
                IsPresented = false;
        }

    }
}
