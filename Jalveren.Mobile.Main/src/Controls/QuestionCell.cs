/*
 * The base of every question cell: one vertical stack of order, question text, help, the Answer
 * stack for the derived cells' answer views, the comment label and entry, and the attachment
 * button and picture. Inner views are bound to the cell's own bindable properties through Bind.
 * Every binding and handler set up there, in PictureButton or by a derived cell is queued, and
 * CleanupControl releases them all in one call. Plain properties such as Label or HelpEnabled pass
 * straight through to the inner views.
 */
using System;
using System.Collections.Generic;
using Jalveren.Core.Mobile;
using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Controls
{
    /// <summary>
    /// What every question cell shows: its order and text, the help message, the answer views the
    /// cell adds to Answer, an optional comment and an optional picture attachment taken with the
    /// device's camera.
    /// </summary>
    public abstract class QuestionCell : ViewCell, IManualCleanup
    {
        public static readonly BindableProperty CommentProperty =
            BindableProperty.Create(nameof(Comment), typeof(string), typeof(QuestionCell), null, BindingMode.TwoWay);

        public static readonly BindableProperty ImageAttachmentSourceProperty =
            BindableProperty.Create(nameof(ImageAttachmentSource), typeof(ImageSource), typeof(QuestionCell), null, BindingMode.TwoWay);

        /// <summary>
        /// Release actions queued by Bind, PictureButton and derived cells through OnCleanup;
        /// CleanupControl runs them in the order they were added.
        /// </summary>
        readonly List<Action> cleanups = new List<Action>();
        readonly Label orderLabel = new Label(), questionLabel = new Label(), helpLabel = new Label { IsVisible = false };
        readonly Entry commentEntry = new Entry { AutomationId = "Comment", IsVisible = false };
        readonly Button attachmentButton;
        readonly Image attachmentImage = new Image { IsVisible = false };
        protected readonly Label CommentLabel = new Label { IsVisible = false };
        /// <summary>
        /// Derived cells insert their answer views here, between the help label and the comment
        /// label.
        /// </summary>
        protected readonly StackLayout Answer = new StackLayout();

        protected QuestionCell()
        {
            // Starts hidden; ImageAttachmentEnabled shows it together with the attachment image.
            attachmentButton = PictureButton("AttachPicture", ImageAttachmentSourceProperty);
            attachmentButton.IsVisible = false;
            Bind(commentEntry, Entry.TextProperty, CommentProperty, BindingMode.TwoWay);
            Bind(attachmentImage, Image.SourceProperty, ImageAttachmentSourceProperty, BindingMode.OneWay);
            View = new StackLayout
            {
                Children = { orderLabel, questionLabel, helpLabel, Answer, CommentLabel, commentEntry, attachmentButton, attachmentImage }
            };
        }

        public string QuestionOrder { get => orderLabel.Text; set => orderLabel.Text = value; }
        public string Label { get => questionLabel.Text; set => questionLabel.Text = value; }
        public string HelpMessage { get => helpLabel.Text; set => helpLabel.Text = value; }
        public bool HelpEnabled { get => helpLabel.IsVisible; set => helpLabel.IsVisible = value; }
        public string CommentMessage { get => CommentLabel.Text; set => CommentLabel.Text = value; }
        /// <summary>
        /// Shows or hides the comment label and entry together, but reads back only the entry's
        /// visibility.
        /// </summary>
        public bool CommentEnabled
        {
            get => commentEntry.IsVisible;
            set => CommentLabel.IsVisible = commentEntry.IsVisible = value;
        }
        public string Comment
        {
            get => (string)GetValue(CommentProperty);
            set => SetValue(CommentProperty, value);
        }
        public string ImageAttachmentMessage { get => attachmentButton.Text; set => attachmentButton.Text = value; }
        public bool ImageAttachmentEnabled
        {
            get => attachmentButton.IsVisible;
            set => attachmentImage.IsVisible = attachmentButton.IsVisible = value;
        }
        public ImageSource ImageAttachmentSource
        {
            get => (ImageSource)GetValue(ImageAttachmentSourceProperty);
            set => SetValue(ImageAttachmentSourceProperty, value);
        }

        /// <summary>Binds a property of an inner view to one of this cell's properties.</summary>
        protected void Bind(BindableObject view, BindableProperty viewProperty, BindableProperty cellProperty, BindingMode mode)
        {
            // The binding's source is the cell itself, so the inner view follows the cell's
            // property whatever the cell's BindingContext is.
            view.SetBinding(viewProperty, new Binding(cellProperty.PropertyName, mode, source: this));
            OnCleanup(() => view.RemoveBinding(viewProperty));
        }

        protected void OnCleanup(Action release) => cleanups.Add(release);

        /// <summary>
        /// A button that takes a picture with the device's camera and sets the property to the
        /// saved file, so the view model can read FileImageSource.File back.
        /// </summary>
        protected Button PictureButton(string automationId, BindableProperty picture)
        {
            var button = new Button { AutomationId = automationId };
            // Awaits the camera provider. A null or empty path leaves the property unchanged; any
            // other path sets it to a FileImageSource for that file.
            EventHandler take = async (sender, e) =>
            {
                var path = await DependencyService.Get<ICameraProvider>().TakePicture();
                if (!string.IsNullOrEmpty(path)) SetValue(picture, ImageSource.FromFile(path));
            };
            button.Clicked += take;
            OnCleanup(() => button.Clicked -= take);
            return button;
        }

        public void CleanupControl()
        {
            // Each queued action runs once, and clearing the list makes a second call do nothing
            // until OnCleanup adds more.
            cleanups.ForEach(release => release());
            cleanups.Clear();
        }
    }
}
