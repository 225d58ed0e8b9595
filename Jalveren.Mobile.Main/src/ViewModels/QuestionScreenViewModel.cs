using Microsoft.FSharp.Core;
using Jalveren.Core;
using Jalveren.Core.Mobile;
using Jalveren.Mobile.Main.Controls;
using Jalveren.Mobile.Main.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Viewmodels
{
    public class QuestionScreenViewModel : ViewModelBase
    {
        private ScreenQuestions _questions;
        private ICameraProvider _cameraProvider;
        public static double Progress { get; set; }


        /// <summary>
        /// The screen shown is chosen in this order: an explicit screenId, then the workflow's next
        /// screen, then its default screen; CurrentScreenId records which one was used.
        /// </summary>
        public QuestionScreenViewModel(Guid surveyResultId, Guid? screenId)
        {
            _cameraProvider = DependencyService.Get<ICameraProvider>();

            // WorkflowItem must be set before LoadScreenQuestions, which reads its SurveyResultId.
            WorkflowItem = LoadWorkflowItem(surveyResultId);          

            if (screenId.HasValue)
            {
                _questions = LoadScreenQuestions(screenId.Value);
                CurrentScreenId = screenId.Value;
            }
            else if (WorkflowItem.NextScreenId.HasValue)
            {
                _questions = LoadScreenQuestions(WorkflowItem.NextScreenId.Value);
                CurrentScreenId = WorkflowItem.NextScreenId.Value;
            }
            else
            {
                _questions = LoadScreenQuestions(WorkflowItem.DefaultScreenId);
                CurrentScreenId = WorkflowItem.DefaultScreenId;
            }

            // QuestionBindings is created before SetupQuestionsInViewModel, which adds to the
            // property directly rather than to its argument.
            QuestionBindings = new List<QuestionScreenResponse>();
            SetupQuestionsInViewModel(QuestionBindings);
            SetupCommands();
        }

        public QuestionScreenViewModel(Guid surveyResultId, Guid screenId)
        {
        }

        private SurveyResultWorkflowItem LoadWorkflowItem(Guid surveyResultId)
        {
            var ret = SurveyUIServices.GetSurveyResultWorkflow(surveyResultId);

            // On an error status the fail messages are iterated but not reported, and Result is
            // returned regardless, so callers can receive a default value.
            if (ret.Status == OperationStatus.Fail)
            {
                foreach (var message in ret.FailMessages)
                {
                }
            }

            var accessToken = ret.Result;
            return accessToken;
        }

        private ScreenQuestions LoadScreenQuestions(Guid screenId)
        {
            var ret = SurveyUIServices.GetScreenQuestions(WorkflowItem.SurveyResultId, screenId);

            var otherStuff = SurveyUIServices.GetSurveyResultSummary(WorkflowItem.SurveyResultId);
            otherStuff.Screens.Where(screen => screen.Questions.Any(q => q.QuestionText.Contains("key word")));

            if (ret.Status == OperationStatus.Fail)
            {
                foreach (var message in ret.FailMessages)
                {
                }
            }

            return ret.Result;
        }

        public ScreenQuestions LoadSearchResult(Guid screenId, string search)
        {
            var ret = SurveyUIServices.GetScreenQuestions(WorkflowItem.SurveyResultId, screenId);

            var surveyResultSummary = SurveyUIServices.GetSurveyResultSummary(WorkflowItem.SurveyResultId);
            var approved = JalverenServicesUtil.loadSurveyResultWorkflowWrappersByStatus(FSharpOption<SurveyId.T>.Some(SurveyId.T.NewSurveyId(WorkflowItem.SurveyDefinitionId)), SurveyResultStatus.SurveyResultApproved);

            surveyResultSummary.Screens.Where(screen => screen.Questions.Any(q => q.QuestionText.ToLower().Contains(search)));

            if (ret.Status == OperationStatus.Fail)
            {
                foreach (var message in ret.FailMessages)
                {
                }
            }

            return ret.Result;
        }

        public SurveyResultWorkflowItem WorkflowItem { get; set; }
        public List<QuestionScreenResponse> QuestionBindings { get; set; }
        public string SectionName { get; set; }
        public Guid CurrentScreenId { get; set; }

        private void SetupQuestionsInViewModel(List<QuestionScreenResponse> questionBindings)
        {
            var imageDirectory = _cameraProvider.ImageDirectory();
            var screenOrder = 0;
            // The section label is built once per screen and repeated in every question header.
            SectionName = $"Section {_questions.SectionOrder} : {_questions.SectionName} ";

            // Rows are ordered by the item's Order, and screenOrder counts from 0 in that sorted
            // order, so Order values 3, 7, 9 become screenOrder 0, 1, 2.
            foreach (var questionItem in _questions.ScreenItems.OrderBy(n => n.Order))
            {

                QuestionScreenResponse responseBinding = null;

                // Dispatch is on the runtime type's short name, so a subclass or a renamed
                // question type falls to the default branch and yields a null binding.
                switch (questionItem.GetType().Name)  //typename
                {

                    case "ScreenTextQuestion":
                        responseBinding = new QuestionScreenTextResponse(questionItem as ScreenTextQuestion, screenOrder, imageDirectory);
                        break;
                    case "ScreenSingleOptionQuestion":
                        responseBinding = new QuestionScreenSingleOptionResponse(questionItem as ScreenSingleOptionQuestion, screenOrder, imageDirectory);
                        break;
                    case "ScreenMultiOptionQuestion":
                        responseBinding = new QuestionScreenMultiOptionResponse(questionItem as ScreenMultiOptionQuestion, screenOrder, imageDirectory);
                        break;
                    case "ScreenRatingQuestion":
                        responseBinding = new QuestionScreenRatingResponse(questionItem as ScreenRatingQuestion, screenOrder, imageDirectory);
                        break;
                    case "ScreenDateQuestion":
                        responseBinding = new QuestionScreenDateResponse(questionItem as ScreenDateQuestion, screenOrder, imageDirectory);
                        break;
                    case "ScreenImageQuestion":
                        responseBinding = new QuestionScreenImageResponse(questionItem as ScreenImageQuestion, screenOrder, imageDirectory);
                        break;
                    default: break;
                }

                // A null is added for an unmatched type name so later indexes still line up with
                // screenOrder; BindQuestionsToTable and ValidatateAndSaveResponses then read
                // ResponseType on that null entry.
                QuestionBindings.Add(responseBinding);
                screenOrder++;
            }

        }

        public void BindQuestionsToTable(StackLayout stack)
        {
            stack.HorizontalOptions = LayoutOptions.FillAndExpand;
            stack.VerticalOptions = LayoutOptions.FillAndExpand;
            stack.Margin = new Thickness(2, 1, 2, 1);

            var totalQuestions = QuestionBindings.Count();
            var completedQuestions = 0;

            foreach (QuestionScreenResponse qsResponse in QuestionBindings)
            {
                completedQuestions++;

                TableView tableView = new TableView { Intent = TableIntent.Settings };
                TableRoot root = new TableRoot("");

                // completedQuestions is incremented before use, so labels run from 1, e.g.
                // "Section 2 : Intro  - 1 of 4".
                var questionNumbers = $"{SectionName} - {completedQuestions} of {totalQuestions} ";

                IManualCleanup manualCleanup = null;
                // manualCleanup is set by reference to the cell that was bound, then handed to the
                // wrapping DisposableStackLayout so cleanup reaches that cell; it stays null for
                // unmatched types.
                var tableSection = BindQuestionToControlAndAddToTableSection(questionNumbers, ref manualCleanup, qsResponse);
                root.Add(tableSection);

                tableView.Root = root;
                tableView.HasUnevenRows = true;
                
                // Height is only requested when the estimate is positive; otherwise the TableView
                // sizes itself.
                if (qsResponse.EstimatedRenderHeight() > 0)
                {
                    tableView.HeightRequest = qsResponse.EstimatedRenderHeight();
                }


                var grid = new StackLayout()
                {
                    BackgroundColor = Color.White,   // use this or tableview to change question color
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(2, 1, 1, 1),
                };

                if (qsResponse.EstimatedRenderHeight() > 0)
                {
                    // The outer layout is 2 units taller than the table to leave room for its
                    // padding, e.g. an estimate of 300 gives 302.
                    grid.HeightRequest = qsResponse.EstimatedRenderHeight() + 2;
                }

                grid.Children.Add(tableView);

                var stacker = new DisposableStackLayout(manualCleanup)
                {   //Currently change question background color here
                    BackgroundColor = Color.FromHex("#03A9F4"),
                    Padding = new Thickness(3, 1, 0, 0),
                };

                stacker.Children.Add(grid);

                stack.Children.Add(stacker);
            }
        }

        /// <summary>
        /// Wraps one question row and forwards CleanupControl to the bound cell, letting the page
        /// release per-cell resources when rows are removed.
        /// </summary>
        public class DisposableStackLayout : StackLayout, IManualCleanup
        {
            public DisposableStackLayout(IManualCleanup manualCleanup)
            {
                ManualCleanup = manualCleanup;
            }

            private IManualCleanup ManualCleanup { get; set; }

            public void CleanupControl()
            {
                // Cleanup is skipped when no cell was bound for the row.
                if (ManualCleanup != null)
                {
                    ManualCleanup.CleanupControl();
                }
            }
        }

        private TableSection BindQuestionToControlAndAddToTableSection(string sectionName, ref IManualCleanup manualCleanup, QuestionScreenResponse qb)
        {
            // sectionName becomes the header text of the section, here the "N of M" question
            // label.
            TableSection tableSection = new TableSection(sectionName);

            switch (qb.ResponseType)
            {
                case QuestionScreenResponseType.TextResponse:
                    var qt = qb as QuestionScreenTextResponse;
                    // Each response type accepts only the display types listed below; any other
                    // display type throws instead of binding an empty section.
                    if (qt.Question.DisplayType != ScreenQuestionDisplayType.TextboxDisplayType) throw new Exception("Expecting TextboxDisplayType while binding questions to TableView");
                    var tc = BindTextQuestionToCell(qt);
                    manualCleanup = tc;
                    tableSection.Add(tc);
                    break;

                case QuestionScreenResponseType.SingleOptionResponse:
                    var so = qb as QuestionScreenSingleOptionResponse;
                    if (so.Question.DisplayType == ScreenQuestionDisplayType.DropdownDisplayType)
                    {
                        var pc = BindSingleOptionQuestionToPickerCell(so);
                        manualCleanup = pc;
                        tableSection.Add(pc);
                    }
                    else if (so.Question.DisplayType == ScreenQuestionDisplayType.LongListSingleOptionDisplayType)
                    {
                        var sol = BindSingleOptionQuestionToLongListCell(so);
                        manualCleanup = sol;
                        tableSection.Add(sol);
                    }
                    else
                    {
                        throw new Exception("Expecting Valid single option DisplayType");
                    }
                    break;

                case QuestionScreenResponseType.MultiOptionResponse:
                    var mo = qb as QuestionScreenMultiOptionResponse;
                    if (mo.Question.DisplayType == ScreenQuestionDisplayType.CheckboxListDisplayType)
                    {
                        var mc = BindMultiOptionQuestionToMultiOptionCell(mo);
                        manualCleanup = mc;
                        tableSection.Add(mc);
                    }
                    else if (mo.Question.DisplayType == ScreenQuestionDisplayType.LongListMultiOptionDisplayType)
                    {
                        var mol = BindMultiOptionQuestionToMultiOptionLongListCell(mo);
                        manualCleanup = mol;
                        tableSection.Add(mol);
                    }
                    else
                    {
                        throw new Exception("Expecting valid multi option display type");
                    }
                    break;

                case QuestionScreenResponseType.RatingResponse:
                    var rr = qb as QuestionScreenRatingResponse;
                    if (rr.Question.DisplayType == ScreenQuestionDisplayType.RatingDisplayType)
                    {
                        var src = BindRatingQuestionToSliderCell(rr);
                        manualCleanup = src;
                        tableSection.Add(src);
                    }
                    else
                    {
                        throw new Exception("Expecting valid rating display type");
                    }
                    break;

                case QuestionScreenResponseType.DateResponse:
                    var dr = qb as QuestionScreenDateResponse;
                    if (dr.Question.DisplayType == ScreenQuestionDisplayType.DateDisplayType)
                    {
                        var dc = BindDateQuestionToDateCell(dr);
                        manualCleanup = dc;
                        tableSection.Add(dc);
                    }
                    else
                    {
                        throw new Exception("Expecting valid date display type");
                    }
                    break;

                case QuestionScreenResponseType.ImageResponse:
                    var ir = qb as QuestionScreenImageResponse;
                    if (ir.Question.DisplayType == ScreenQuestionDisplayType.ImageDisplayType)
                    {
                        var ic = BindImageQuestionToImageCell(ir);
                        manualCleanup = ic;
                        tableSection.Add(ic);
                    }
                    else
                    {
                        throw new Exception("Expecting valid image display type");
                    }
                    break;
                default:
                    break;
            }

            return tableSection;
        }

        private Jalveren.Mobile.Main.Controls.TextQuestionCell BindTextQuestionToCell(QuestionScreenTextResponse qt)
        {
            TextQuestionCell textCell = new TextQuestionCell
            {
                Label = qt.Question.QuestionText,
                ImageAttachmentEnabled = qt.Question.QuestionImageAttachmentEnabled,
                ImageAttachmentMessage = qt.Question.QuestionImageAttachmentMessage,
                ImageAttachmentSource = qt.QuestionImageAttachment,
                CommentEnabled = qt.Question.QuestionCommentEnabled,
                CommentMessage = qt.Question.QuestionCommentMessage,

                QuestionOrder = qt.Question.Order.ToString(),

                HelpMessage = qt.Question.QuestionHelp,
                HelpEnabled = !string.IsNullOrWhiteSpace(qt.Question.QuestionHelp),

            };

            // The binding path indexes QuestionBindings by ScreenOrder, so ScreenOrder must equal
            // the row's position in QuestionBindings; SetupQuestionsInViewModel keeps this by
            // adding one entry, even a null one, per item and incrementing screenOrder for each.
            string textBindingName = string.Format("QuestionBindings[{0}].TextResponse", qt.ScreenOrder);
            textCell.SetBinding(TextQuestionCell.TextProperty, textBindingName, BindingMode.TwoWay);

            var validationBindingName = string.Format("QuestionBindings[{0}].ValidationMessage", qt.ScreenOrder);
            textCell.SetBinding(TextQuestionCell.ValidationProperty, validationBindingName, BindingMode.OneWay);

            var imageAttachmentBinding = string.Format("QuestionBindings[{0}].QuestionImageAttachment", qt.ScreenOrder);
            textCell.SetBinding(TextQuestionCell.ImageAttachmentSourceProperty, imageAttachmentBinding, BindingMode.TwoWay);

            var commentBindingName = string.Format("QuestionBindings[{0}].QuestionComment", qt.ScreenOrder);
            textCell.SetBinding(TextQuestionCell.CommentProperty, commentBindingName, BindingMode.TwoWay);

            return textCell;
        }

        private Jalveren.Mobile.Main.Controls.PickerCell BindSingleOptionQuestionToPickerCell(QuestionScreenSingleOptionResponse so)
        {
            PickerCell pickerCell = new PickerCell(so.Question.Options.ToList())
            {
                Label = so.Question.QuestionText,
                Title = "Tap to select option",
                ImageAttachmentEnabled = so.Question.QuestionImageAttachmentEnabled,
                ImageAttachmentMessage = so.Question.QuestionImageAttachmentMessage,
                ImageAttachmentSource = so.QuestionImageAttachment,
                CommentEnabled = so.Question.QuestionCommentEnabled,
                CommentMessage = so.Question.QuestionCommentMessage,
                Comment = so.QuestionComment,

                QuestionOrder = so.Question.Order.ToString(),
                HelpMessage = so.Question.QuestionHelp,
                HelpEnabled = !string.IsNullOrWhiteSpace(so.Question.QuestionHelp)
            };

            string screenResponsebindingName = string.Format("QuestionBindings[{0}].SelectedOptionIdResponse", so.ScreenOrder);
            pickerCell.SetBinding(PickerCell.SelectedValueProperty, screenResponsebindingName, BindingMode.TwoWay);

            var validationBindingName = string.Format("QuestionBindings[{0}].ValidationMessage", so.ScreenOrder);
            pickerCell.SetBinding(PickerCell.ValidationProperty, validationBindingName, BindingMode.OneWay);

            var imageAttachmentBinding = string.Format("QuestionBindings[{0}].QuestionImageAttachment", so.ScreenOrder);
            pickerCell.SetBinding(PickerCell.ImageAttachmentSourceProperty, imageAttachmentBinding, BindingMode.TwoWay);

            var commentBindingName = string.Format("QuestionBindings[{0}].QuestionComment", so.ScreenOrder);
            pickerCell.SetBinding(PickerCell.CommentProperty, commentBindingName, BindingMode.TwoWay);

            return pickerCell;
        }

        private Jalveren.Mobile.Main.Controls.SingleOptionCellLongList BindSingleOptionQuestionToLongListCell(QuestionScreenSingleOptionResponse so)
        {
            SingleOptionCellLongList optionCell = new SingleOptionCellLongList(so.Question.Options.ToList())
            {
                Label = so.Question.QuestionText,
                ImageAttachmentEnabled = so.Question.QuestionImageAttachmentEnabled,
                ImageAttachmentMessage = so.Question.QuestionImageAttachmentMessage,
                ImageAttachmentSource = so.QuestionImageAttachment,
                CommentEnabled = so.Question.QuestionCommentEnabled,
                CommentMessage = so.Question.QuestionCommentMessage,
                Comment = so.QuestionComment,


                QuestionOrder = so.Question.Order.ToString(),
                HelpMessage = so.Question.QuestionHelp,
                HelpEnabled = !string.IsNullOrWhiteSpace(so.Question.QuestionHelp)
            };

            string screenResponsebindingName = string.Format("QuestionBindings[{0}].SelectedOptionIdResponse", so.ScreenOrder);
            optionCell.SetBinding(SingleOptionCellLongList.SelectedOptionProperty, screenResponsebindingName, BindingMode.TwoWay);

            var validationBindingName = string.Format("QuestionBindings[{0}].ValidationMessage", so.ScreenOrder);
            optionCell.SetBinding(SingleOptionCellLongList.ValidationProperty, validationBindingName, BindingMode.OneWay);

            var imageAttachmentBinding = string.Format("QuestionBindings[{0}].QuestionImageAttachment", so.ScreenOrder);
            optionCell.SetBinding(SingleOptionCellLongList.ImageAttachmentSourceProperty, imageAttachmentBinding, BindingMode.TwoWay);

            var commentBindingName = string.Format("QuestionBindings[{0}].QuestionComment", so.ScreenOrder);
            optionCell.SetBinding(SingleOptionCellLongList.CommentProperty, commentBindingName, BindingMode.TwoWay);

            return optionCell;
        }

        private Jalveren.Mobile.Main.Controls.MultiOptionCell BindMultiOptionQuestionToMultiOptionCell(QuestionScreenMultiOptionResponse mo)
        {
            var gthings = mo.Question.SavedAnswers;
            MultiOptionCell multiCell = new MultiOptionCell(mo.Question.Options.ToList(), gthings)
            {
                Label = mo.Question.QuestionText,
                ImageAttachmentEnabled = mo.Question.QuestionImageAttachmentEnabled,
                ImageAttachmentMessage = mo.Question.QuestionImageAttachmentMessage,
                ImageAttachmentSource = mo.QuestionImageAttachment,
                CommentEnabled = mo.Question.QuestionCommentEnabled,
                CommentMessage = mo.Question.QuestionCommentMessage,
                Comment = mo.QuestionComment,


                QuestionOrder = mo.Question.Order.ToString(),
                HelpMessage = mo.Question.QuestionHelp,
                HelpEnabled = !string.IsNullOrWhiteSpace(mo.Question.QuestionHelp)
            };

            string screenResponsebindingName = string.Format("QuestionBindings[{0}].SelectedOptionIdsResponse", mo.ScreenOrder);
            multiCell.SetBinding(MultiOptionCell.SelectedOptionsProperty, screenResponsebindingName, BindingMode.TwoWay);

            var validationBindingName = string.Format("QuestionBindings[{0}].ValidationMessage", mo.ScreenOrder);
            multiCell.SetBinding(MultiOptionCell.ValidationProperty, validationBindingName, BindingMode.OneWay);

            var imageAttachmentBinding = string.Format("QuestionBindings[{0}].QuestionImageAttachment", mo.ScreenOrder);
            multiCell.SetBinding(MultiOptionCell.ImageAttachmentSourceProperty, imageAttachmentBinding, BindingMode.TwoWay);

            var commentBindingName = string.Format("QuestionBindings[{0}].QuestionComment", mo.ScreenOrder);
            multiCell.SetBinding(MultiOptionCell.CommentProperty, commentBindingName, BindingMode.TwoWay);

            return multiCell;
        }

        private Jalveren.Mobile.Main.Controls.MultiOptionCellLongList BindMultiOptionQuestionToMultiOptionLongListCell(QuestionScreenMultiOptionResponse mo)
        {
            var gthings = mo.Question.SavedAnswers;

            MultiOptionCellLongList multiCell = new MultiOptionCellLongList(mo.Question.Options.ToList(), gthings)
            {
                Label = mo.Question.QuestionText,
                ImageAttachmentEnabled = mo.Question.QuestionImageAttachmentEnabled,
                ImageAttachmentMessage = mo.Question.QuestionImageAttachmentMessage,
                ImageAttachmentSource = mo.QuestionImageAttachment,
                CommentEnabled = mo.Question.QuestionCommentEnabled,
                CommentMessage = mo.Question.QuestionCommentMessage,
                Comment = mo.QuestionComment,


                QuestionOrder = mo.Question.Order.ToString(),
                HelpMessage = mo.Question.QuestionHelp,
                HelpEnabled = !string.IsNullOrWhiteSpace(mo.Question.QuestionHelp)
            };

            string screenResponsebindingName = string.Format("QuestionBindings[{0}].SelectedOptionIdsResponse", mo.ScreenOrder);
            multiCell.SetBinding(MultiOptionCellLongList.SelectedOptionsProperty, screenResponsebindingName, BindingMode.TwoWay);

            var validationBindingName = string.Format("QuestionBindings[{0}].ValidationMessage", mo.ScreenOrder);
            multiCell.SetBinding(MultiOptionCellLongList.ValidationProperty, validationBindingName, BindingMode.OneWay);

            var imageAttachmentBinding = string.Format("QuestionBindings[{0}].QuestionImageAttachment", mo.ScreenOrder);
            multiCell.SetBinding(MultiOptionCellLongList.ImageAttachmentSourceProperty, imageAttachmentBinding, BindingMode.TwoWay);

            var commentBindingName = string.Format("QuestionBindings[{0}].QuestionComment", mo.ScreenOrder);
            multiCell.SetBinding(MultiOptionCellLongList.CommentProperty, commentBindingName, BindingMode.TwoWay);

            return multiCell;
        }

        private Jalveren.Mobile.Main.Controls.SliderCell BindRatingQuestionToSliderCell(QuestionScreenRatingResponse rr)
        {
            SliderCell sliderCell = new SliderCell(rr.Question.Min, rr.Question.Max)
            {
                Label = rr.Question.QuestionText,
                ImageAttachmentEnabled = rr.Question.QuestionImageAttachmentEnabled,
                ImageAttachmentMessage = rr.Question.QuestionImageAttachmentMessage,
                ImageAttachmentSource = rr.QuestionImageAttachment,
                CommentEnabled = rr.Question.QuestionCommentEnabled,
                CommentMessage = rr.Question.QuestionCommentMessage,
                Comment = rr.QuestionComment,


                QuestionOrder = rr.Question.Order.ToString(),
                HelpMessage = rr.Question.QuestionHelp,

                FontSize = rr.Question.QuestionCommentEnabled ? 16 : 0,
                CommentLabelHeightRequest = rr.Question.QuestionCommentEnabled ? 70 : 1,
                HelpEnabled = !string.IsNullOrWhiteSpace(rr.Question.QuestionHelp)
            };

            string screenResponsebindingName = string.Format("QuestionBindings[{0}].RatingResponse", rr.ScreenOrder);
            sliderCell.SetBinding(SliderCell.SelectedValueProperty, screenResponsebindingName, BindingMode.TwoWay);

            var imageAttachmentBinding = string.Format("QuestionBindings[{0}].QuestionImageAttachment", rr.ScreenOrder);
            sliderCell.SetBinding(SliderCell.ImageAttachmentSourceProperty, imageAttachmentBinding, BindingMode.TwoWay);

            var commentBindingName = string.Format("QuestionBindings[{0}].QuestionComment", rr.ScreenOrder);
            sliderCell.SetBinding(SliderCell.CommentProperty, commentBindingName, BindingMode.TwoWay);

            // A saved rating is restored into the slider; with none the slider starts at Min, so
            // an untouched rating saves as Min rather than as no answer.
            if (rr.Question.SavedAnswer != null)
            {
                sliderCell.SelectedValue = (int)rr.Question.SavedAnswer;
            }
            else
            {
                rr.RatingResponse = rr.Question.Min;
            }

            return sliderCell;
        }

        private Jalveren.Mobile.Main.Controls.DateCell BindDateQuestionToDateCell(QuestionScreenDateResponse dr)
        {
            DateCell dateCell = new DateCell()
            {
                Label = dr.Question.QuestionText,
                ImageAttachmentEnabled = dr.Question.QuestionImageAttachmentEnabled,
                ImageAttachmentMessage = dr.Question.QuestionImageAttachmentMessage,
                ImageAttachmentSource = dr.QuestionImageAttachment,
                CommentEnabled = dr.Question.QuestionCommentEnabled,
                CommentMessage = dr.Question.QuestionCommentMessage,
                Comment = dr.QuestionComment,


                QuestionOrder = dr.Question.Order.ToString(),
                HelpMessage = dr.Question.QuestionHelp,
                HelpEnabled = !string.IsNullOrWhiteSpace(dr.Question.QuestionHelp)
            };

            // A date not yet answered starts five days before the current local time; a saved
            // date is kept.
            if (dr.Question.SavedAnswer == null) dr.DateResponse = DateTime.Now.AddDays(-5);

            string dateResponseBindingName = string.Format("QuestionBindings[{0}].DateResponse", dr.ScreenOrder);
            dateCell.SetBinding(DateCell.SelectedDateProperty, dateResponseBindingName, BindingMode.TwoWay);

            var imageAttachmentBinding = string.Format("QuestionBindings[{0}].QuestionImageAttachment", dr.ScreenOrder);
            dateCell.SetBinding(DateCell.ImageAttachmentSourceProperty, imageAttachmentBinding, BindingMode.TwoWay);

            var commentBindingName = string.Format("QuestionBindings[{0}].QuestionComment", dr.ScreenOrder);
            dateCell.SetBinding(DateCell.CommentProperty, commentBindingName, BindingMode.TwoWay);

            return dateCell;
        }

        private ImageCellAlt BindImageQuestionToImageCell(QuestionScreenImageResponse ir)
        {
            ImageCellAlt ic = new ImageCellAlt()
            {
                Label = ir.Question.QuestionText,
                ImageSourceAlt = ir.QuestionImage,
                CommentEnabled = ir.Question.QuestionCommentEnabled,
                CommentMessage = ir.Question.QuestionCommentMessage,
                Comment = ir.QuestionComment,

                QuestionOrder = ir.Question.Order.ToString(),
                HelpMessage = ir.Question.QuestionHelp,
                HelpEnabled = !string.IsNullOrWhiteSpace(ir.Question.QuestionHelp)
            };

            string imageResponseBindingName = string.Format("QuestionBindings[{0}].QuestionImage", ir.ScreenOrder);
            ic.SetBinding(ImageCellAlt.ImageSourceAltProperty, imageResponseBindingName, BindingMode.TwoWay);

            var commentBindingName = string.Format("QuestionBindings[{0}].QuestionComment", ir.ScreenOrder);
            ic.SetBinding(ImageCellAlt.CommentProperty, commentBindingName, BindingMode.TwoWay);

            return ic;
        }

        private void SetupCommands()
        {
        }

        private string ImageAttachmentFileName(ImageSource imageSource)
        {
            // No image gives an empty string rather than null, which is what the validate calls
            // receive.
            var fileName = "";
            if (imageSource != null)
            {
                // The cast assumes a FileImageSource; any other ImageSource type makes the as-cast
                // null and the File access throws. Only the file name is kept, without its
                // directory.
                fileName = System.IO.Path.GetFileName((imageSource as FileImageSource).File);
            }
            return fileName;
        }

        public OperationResult<SurveyResultWorkflowItem> ValidatateAndSaveResponses()
        {
            var dataService = SurveyUIServices.GetSRWorkflowWrapperWrapper(WorkflowItem.SurveyResultId);
            var opResults = new List<OperationResult<Guid>>();

            foreach (QuestionScreenResponse qsResponse in QuestionBindings)
            {
                switch (qsResponse.ResponseType)
                {
                    case QuestionScreenResponseType.TextResponse:
                        var qst = qsResponse as QuestionScreenTextResponse;
                        var tBindingImage = ImageAttachmentFileName(qst.QuestionImageAttachment);
                        var ret = SurveyUIServices.ValidateTextResponse(dataService, qst.TextResponse, qst.Question.QuestionResponseItemId, tBindingImage, qsResponse.QuestionComment);
                        qst.SetValidationMessages(ret.FailMessages);
                        opResults.Add(ret);
                        break;
                    case QuestionScreenResponseType.SingleOptionResponse:
                        var qso = qsResponse as QuestionScreenSingleOptionResponse;
                        var soBindingImage = ImageAttachmentFileName(qso.QuestionImageAttachment);
                        var ret2 = SurveyUIServices.ValidateSingleOptionResponse(dataService, qso.SelectedOptionIdResponse, qso.Question.QuestionResponseItemId, soBindingImage, qsResponse.QuestionComment);
                        qso.SetValidationMessages(ret2.FailMessages);
                        opResults.Add(ret2);
                        break;
                    case QuestionScreenResponseType.MultiOptionResponse:
                        var qmo = qsResponse as QuestionScreenMultiOptionResponse;
                        var moBindingImage = ImageAttachmentFileName(qmo.QuestionImageAttachment);
                        string[] options = qmo.SelectedIds().Select(n => n.ToString()).ToArray();
                        var ret3 = SurveyUIServices.ValidateMultiOptionResponse(dataService, options, qmo.Question.QuestionResponseItemId, moBindingImage, qsResponse.QuestionComment);
                        qmo.SetValidationMessages(ret3.FailMessages);
                        opResults.Add(ret3);
                        break;
                    case QuestionScreenResponseType.RatingResponse:
                        var qr = qsResponse as QuestionScreenRatingResponse;
                        var rBindingImage = ImageAttachmentFileName(qr.QuestionImageAttachment);
                        // The rating response is cast to int, so any fractional slider value is
                        // truncated before validation.
                        var ret4 = SurveyUIServices.ValidateRatingResponse(dataService, (int)qr.RatingResponse, qr.Question.QuestionResponseItemId, rBindingImage, qsResponse.QuestionComment);
                        qr.SetValidationMessages(ret4.FailMessages);
                        opResults.Add(ret4);
                        break;
                    case QuestionScreenResponseType.DateResponse:
                        var qd = qsResponse as QuestionScreenDateResponse;
                        var dBindingImage = ImageAttachmentFileName(qd.QuestionImageAttachment);
                        var ret5 = SurveyUIServices.ValidateDateResponse(dataService, qd.DateResponse, qd.Question.QuestionResponseItemId, dBindingImage, qsResponse.QuestionComment);
                        qd.SetValidationMessages(ret5.FailMessages);
                        opResults.Add(ret5);
                        break;
                    case QuestionScreenResponseType.ImageResponse:
                        var qi = qsResponse as QuestionScreenImageResponse;
                        var iBindingImage = ImageAttachmentFileName(qi.QuestionImage);
                        var ret6 = SurveyUIServices.ValidateImageResponse(dataService, iBindingImage, qi.Question.QuestionResponseItemId, qsResponse.QuestionComment);
                        qi.SetValidationMessages(ret6.FailMessages);
                        opResults.Add(ret6);
                        break;
                    default:
                        break;
                }
            }

            // Every question's result goes into opResults, so one failure stops the save; with no
            // questions All is true on the empty list.
            if (opResults.All(n => n.Status == OperationStatus.OK))
            {
                // MapToResponse runs on every binding, and the whole screen is saved in one call.
                List<ScreenResponseItem> responseItems = QuestionBindings
                    .Select(n => n.MapToResponse())
                    .ToList();

                return SurveyUIServices.UpdateScreenQuestions(dataService, responseItems);
            }
            else
            {
                // Fail messages from every failed question are flattened into one result, so the
                // caller gets all failures at once rather than the first.
                return OperationResult<SurveyResultWorkflowItem>.FailResult(opResults.SelectMany(n => n.FailMessages).ToArray());
            }
        }

        public Guid? AttemptGetPreviousScreenId()
        {
            // The previous screen is looked up from CurrentScreenId, so that must hold the screen
            // actually displayed.
            return SurveyUIServices.attemptGetPreviousScreenId(WorkflowItem.SurveyResultId, CurrentScreenId);
        }

        public ICommand MoveNextScreenCommand { get; private set; }
        public ICommand MoveLastScreenCommand { get; private set; }

    }
}
