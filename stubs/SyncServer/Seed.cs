// Stand-in for the Jalveren server's back office (see Program.cs): fills a new store from the plain
// description in seed.json, building the surveys with Jalveren.Core's ManageSurvey and
// ManageSurveyRules as the back office would; new ids each time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Chessie.ErrorHandling;
using Jalveren.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using static Jalveren.Core.WrappedString;

namespace Jalveren.SyncServer
{
    static class Seed
    {
        sealed class Description
        {
            public string Client;
            public string[] LocationStructures;
            public SeedLocation[] Locations;
            public SeedRoute[] Routes;
            public SeedPerson Supervisor;
            public SeedPerson[] Scouts;
            public SeedPerson[] Respondents;
            public SeedCategory Category;
            public SeedSurvey[] Surveys;
            public SeedTask[] Tasks;
        }

        sealed class SeedLocation
        {
            public string Name, Description, Structure, Parent;
            public decimal? Longitude, Latitude;
        }

        sealed class SeedRoute
        {
            public string Name, Code, Parent;
            public string[] Locations;
        }

        sealed class SeedPerson
        {
            public string FirstName, LastName, Mobile, Pin, Location;
            public string[] Routes, Surveys;
        }

        sealed class SeedCategory
        {
            public string Name, Description;
        }

        sealed class SeedSurvey
        {
            public string Name, Intro, RouteLabel, RespondentLabel, LocationLabel;
            public bool EnforceGeoLocationCapture;
            public string[] MobileOptions; // what the phone may do: selectLocation, createLocation, selectRespondent, createRespondent
            public SeedSection[] Sections;
        }

        sealed class SeedSection
        {
            public string Title, Intro;
            public SeedQuestion[] Questions;
        }

        /// <summary>
        /// Kind: text, single, multi, rating, date or image. Rule (text): required, email or
        /// regex:PATTERN. ShownWhen: "question text=option" — the question is skipped unless
        /// that option is chosen.
        /// </summary>
        sealed class SeedQuestion
        {
            public string Kind, Text, Rule, RuleMessage, ShownWhen, Comment, Photo;
            public bool Required;
            public bool LongList; // the long-list display of an option question
            public string[] Options;
            public int Min, Max;
        }

        sealed class SeedTask
        {
            public string Scout, Survey, Route, Location, Respondent, Instructions;
            public int DueInDays;
        }

        static T Ok<T>(Result<T, DomainMessage> result)
        {
            return result is Result<T, DomainMessage>.Ok ok ? ok.Item1 : throw new InvalidDataException("seed: " + result);
        }

        static FSharpList<T> List<T>(IEnumerable<T> items) => ListModule.OfSeq(items ?? Enumerable.Empty<T>());

        static FSharpOption<T> Some<T>(T value) => FSharpOption<T>.Some(value);

        static UserInfo Info(SeedPerson p, LoginMethod login)
        {
            var phone = PhoneNumber.T.NewPhoneNumber(p.Mobile);
            return new UserInfo(Some(new PersonalName.T(String50.NewString50(p.FirstName), String50.NewString50(p.LastName))),
                p.FirstName.ToLowerInvariant(), null, null, Some(phone), null, null, null, login ?? LoginMethod.NewMobilePassword(phone, p.Pin));
        }

        internal static void Into(ServerStore store, string seedFile)
        {
            var seed = JsonConvert.DeserializeObject<Description>(File.ReadAllText(seedFile));
            var structures = List(seed.LocationStructures.Select(name => new LocationStructure(Guid.NewGuid(), name)));
            var client = new Client(ClientId.T.NewClientId(Guid.NewGuid()), CustomerId.T.NewCustomerId(Guid.NewGuid()), seed.Client, structures);
            store.Clients.Put(client);

            var locations = new Dictionary<string, LocationItem>();
            foreach (var l in seed.Locations)
            {
                var parent = l.Parent == null ? null : Some(locations[l.Parent].Id);
                locations[l.Name] = new LocationItem(LocationId.create(Guid.NewGuid()), client.Id, l.Name, l.Description ?? "", parent,
                    structures.Single(s => s.Name == l.Structure),
                    l.Longitude.HasValue ? Some(l.Longitude.Value) : null, l.Latitude.HasValue ? Some(l.Latitude.Value) : null);
                store.Locations.Put(locations[l.Name]);
            }

            var routes = seed.Routes.ToDictionary(r => r.Name, r => new Route(RouteId.T.NewRouteId(Guid.NewGuid()), r.Name, r.Code, client.Id,
                r.Parent == null ? null : Some(locations[r.Parent].Id), List(r.Locations.Select(name => locations[name].Id))));
            var category = new SurveyCategory(SurveyCategoryId.T.NewSurveyCategoryId(Guid.NewGuid()), seed.Category.Description, seed.Category.Name, client.CustomerId, 1);
            var surveys = seed.Surveys.ToDictionary(s => s.Name, s => BuildSurvey(s, client.CustomerId, category));
            store.Categories.Put(category);

            var supervisor = new SupervisorUser(UserId.create(Guid.NewGuid()), client.Id, null,
                List(seed.Supervisor.Routes.Select(name => routes[name].Id)), Info(seed.Supervisor, LoginMethod.NoLogin));
            var scouts = seed.Scouts.ToDictionary(p => p.FirstName, p => new ScoutUser(UserId.create(Guid.NewGuid()),
                List(p.Routes.Select(name => routes[name].Id)), List(p.Surveys.Select(name => surveys[name].Id)), Info(p, null)));
            var respondents = seed.Respondents.ToDictionary(p => p.FirstName, p => new RespondentUser(UserId.create(Guid.NewGuid()), client.Id,
                locations[p.Location].Id, Info(p, LoginMethod.NoLogin)));
            store.Users.Put(User.NewSupervisor(supervisor));
            foreach (var user in scouts.Values.Select(User.NewScout).Concat(respondents.Values.Select(User.NewRespondent)))
            {
                store.Users.Put(user);
            }
            foreach (var item in routes.Values)
            {
                store.Routes.Put(item);
            }
            foreach (var item in surveys.Values)
            {
                store.Surveys.Put(item);
            }

            foreach (var t in seed.Tasks)
            {
                var respondent = t.Respondent == null ? SurveyResultRespondent.AnonymousRespondent : SurveyResultRespondent.NewDefinedRespondent(respondents[t.Respondent].Id);
                store.Tasks.Put(new ScoutTask(ScoutTaskId.create(Guid.NewGuid()), supervisor.Id, scouts[t.Scout].Id, surveys[t.Survey].Id, routes[t.Route].Id,
                    respondent, locations[t.Location].Id, t.Instructions, DateTime.Now, ScoutTaskStatus.Assigned, ScoutTaskStatusInfo.Ready,
                    DateTime.Today.AddDays(t.DueInDays), DateTime.Now, client.Id));
            }
        }

        /// <summary>
        /// Creates the survey, adds its sections and their questions with options and rules, then
        /// the skip rules, sets geo-location capture when asked, and sets it live.
        /// </summary>
        static SurveyDefinition BuildSurvey(SeedSurvey s, CustomerId.T customer, SurveyCategory category)
        {
            var survey = Ok(ManageSurvey.create(s.Name, s.Intro, customer, category, new SurveyCustomLabels(s.RouteLabel, s.RespondentLabel, s.LocationLabel)));
            var questions = new Dictionary<string, SurveyItemId.T>();
            foreach (var section in s.Sections)
            {
                SurveyItem sectionItem;
                (sectionItem, survey) = Ok(ManageSurvey.addSection(section.Title, section.Intro, null, survey));
                var parent = QuestionParentInfo.NewParentOfSection(sectionItem.GetId);
                foreach (var q in section.Questions)
                {
                    SurveyItem question;
                    (question, survey) = Ok(AddQuestion(q, parent, survey));
                    questions[q.Text] = question.GetId;
                    if (q.Options != null)
                    {
                        survey = Ok(ManageSurvey.addMultipleOptionsToOptionQuestion(List(q.Options.Select(o => Tuple.Create(o.ToLowerInvariant(), o))), question.GetId, survey)).Item2;
                    }
                    if (q.LongList && q.Kind == "single")
                    {
                        // A single-choice question is created as a dropdown and then shown as a long list.
                        survey = Ok(ManageSurvey.updateDisplayType(QuestionDisplayType.LongListSingleOptionDisplayType, question.GetId, survey));
                    }
                    if (q.Rule != null)
                    {
                        survey = Ok(AddRule(q, question.GetId, survey));
                    }
                    if (q.Required)
                    {
                        survey = Ok(ManageSurveyRules.addRequiredRuleToQuestion(null, question.GetId, survey));
                    }
                    if (q.Comment != null)
                    {
                        survey = Ok(ManageSurveyRules.addEnableCommentRule(question.GetId, q.Comment, survey));
                    }
                    if (q.Photo != null)
                    {
                        survey = Ok(ManageSurveyRules.addEnableImageAttachmentRule(question.GetId, q.Photo, survey));
                    }
                }
            }
            foreach (var q in s.Sections.SelectMany(section => section.Questions).Where(q => q.ShownWhen != null))
            {
                string[] trigger = q.ShownWhen.Split('=');
                var option = survey.GetAllQuestions().Where(item => item.Id.Equals(questions[trigger[0]])).Select(item => item.Question)
                    .OfType<SurveyQuestion.SingleChoice>().Single().Item.Options.Single(o => o.Text == trigger[1]);
                survey = Ok(ManageSurveyRules.addSkipRule(option.Id, questions[trigger[0]], questions[q.Text], survey));
            }
            if (s.EnforceGeoLocationCapture)
            {
                survey = new SurveyDefinition(survey.Id, survey.Name, survey.Intro, survey.MobileOptions, survey.CustomerId, survey.CategoryId, survey.Items,
                    survey.Status, SurveyGeoLocationCapture.GeoLocationCaptureEnforced, survey.GeoFencingEnforcement, survey.RespondentRequirement, survey.CustomLabels);
            }
            foreach (var option in s.MobileOptions ?? new string[0])
            {
                survey = Ok(MobileOption(option)(SurveyOptionSetting.Enabled, survey));
            }
            return Ok(ManageSurvey.setLive(survey));
        }

        static Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> AddQuestion(SeedQuestion q, QuestionParentInfo parent, SurveyDefinition survey)
        {
            switch (q.Kind)
            {
                case "text": return ManageSurvey.addTextQuestion(q.Text, parent, survey);
                case "single": return ManageSurvey.addSingleOptionQuestion(q.Text, QuestionDisplayType.DropdownDisplayType, parent, survey);
                case "multi": return ManageSurvey.addMultiOptionQuestion(q.Text, q.LongList ? QuestionDisplayType.LongListMultiOptionDisplayType : QuestionDisplayType.CheckboxListDisplayType, parent, survey);
                case "rating": return ManageSurvey.addRatingQuestion(q.Text, parent, q.Min, q.Max, survey);
                case "date": return ManageSurvey.addDateQuestion(q.Text, parent, survey);
                case "image": return ManageSurvey.addImageQuestion(q.Text, parent, survey);
                default: throw new InvalidDataException("seed: unknown question kind " + q.Kind);
            }
        }

        static Func<SurveyOptionSetting, SurveyDefinition, Result<SurveyDefinition, DomainMessage>> MobileOption(string option) => option switch
        {
            "selectLocation" => ManageSurvey.setEnableSelectionOfLocationOnMobile,
            "createLocation" => ManageSurvey.setEnableCreationOfLocationOnMobile,
            "selectRespondent" => ManageSurvey.setEnableSelectionOfRespondentOnMobile,
            "createRespondent" => ManageSurvey.setEnableCreationOfRespondentOnMobile,
            _ => throw new InvalidDataException("seed: unknown mobile option " + option),
        };

        static Result<SurveyDefinition, DomainMessage> AddRule(SeedQuestion q, SurveyItemId.T questionId, SurveyDefinition survey)
        {
            var message = q.RuleMessage == null ? null : Some(q.RuleMessage);
            if (q.Rule.StartsWith("regex:"))
            {
                return ManageSurveyRules.addTextRegexRule(q.Rule.Substring("regex:".Length), message, questionId, survey);
            }
            return q.Rule == "email" ? ManageSurveyRules.addEmailRule(message, questionId, survey) : ManageSurveyRules.addRequiredRuleToQuestion(message, questionId, survey);
        }
    }
}
