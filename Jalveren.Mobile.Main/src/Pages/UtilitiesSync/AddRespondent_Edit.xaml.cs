/*
 * Collects a new respondent's names, phones, email and address for a chosen location and saves
 * them. The page binds to AddRespondentEditViewModel, whose Save checks the required fields and
 * otherwise passes everything to the save call. The page then shows any failure messages, or a
 * success alert followed by the Home menu message.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Jalveren.Core.Mobile;
using Jalveren.Core.Mobile.ViewModels;
using Jalveren.Mobile.Main.Viewmodels;
using System.Linq;

namespace Jalveren.Mobile.Main.Pages.UtilitiesSync
{
    public partial class AddRespondent_Edit : ContentPage
    {
        AddRespondentEditViewModel vm;
        public AddRespondent_Edit(Guid locationId)
        {
            InitializeComponent();

            this.vm = new AddRespondentEditViewModel(locationId);

            this.BindingContext = this.vm;

            this.btnSubmit.Clicked += BtnSubmit_Clicked;
        }

        private async void BtnSubmit_Clicked(object sender, System.EventArgs e)
        {
            // Returns the validation result when required fields are missing, otherwise the save
            // call's own result, so both kinds of failure reach the check below.
            var res = this.vm.Save();

            if(res.Status!= OperationStatus.OK)
            {
                // For example, a missing first name and mobile give "First Name is required,Mobile
                // is required".
                var message = String.Join(",", res.FailMessages);
                await DisplayAlert("Invalid ", message, "OK");
                return;
            }

            await DisplayAlert("Success", "Respondent has been saved", "OK");
            MessagingCenter.Send(new MessageInfo(), MenuType.Home.ToString());
        }


        protected override bool OnBackButtonPressed()
        {
            // Consumes the back press and returns to the Utility menu through MessagingCenter.
            MessagingCenter.Send(new MessageInfo(), MenuType.Utility.ToString());
            return true;
        }
    }

    /// <summary>
    /// Holds the bound form fields, each raising change notification through SetProperty, plus the
    /// details of the chosen location.
    /// </summary>
    public class AddRespondentEditViewModel: ViewModelBaseWithCommonProperties
    {
        Guid locationId;
        string firstName = String.Empty;
        string lastName = String.Empty;
        string mobile = String.Empty;
        string otherPhone = String.Empty;
        string email = String.Empty;
        string address1 = String.Empty;
        string address2 = String.Empty;
        string address3 = String.Empty;

        public AddRespondentEditViewModel(Guid locationId) : base()
        {
            this.Title = "Select Respondent";


            // Looked up once from the location id; Save takes the location id from here.
            this.LocationInfo =UtilityAddRespondentViewModel.getRespondentEdit(locationId);
        }

        public AddRespondentEdit LocationInfo { get; set; }

        public string FirstName
        {
            get { return firstName; }
            set { SetProperty(ref this.firstName, value, nameof(this.FirstName)); }
        }
        public string LastName
        {
            get { return lastName; }
            set { SetProperty(ref this.lastName, value, nameof(this.LastName)); }
        }
        public string Mobile
        {
            get { return mobile; }
            set { SetProperty(ref this.mobile, value, nameof(this.Mobile)); }
        }
        public string OtherPhone
        {
            get { return otherPhone; }
            set { SetProperty(ref this.otherPhone, value, nameof(this.OtherPhone)); }
        }
        public string Email
        {
            get { return email; }
            set { SetProperty(ref this.email, value, nameof(this.Email)); }
        }
        public string Address1
        {
            get { return address1; }
            set { SetProperty(ref this.address1, value, nameof(this.Address1)); }
        }

        public string Address2
        {
            get { return address2; }
            set { SetProperty(ref this.address2, value, nameof(this.Address2)); }
        }
        public string Address3
        {
            get { return address3; }
            set { SetProperty(ref this.address3, value, nameof(this.Address3)); }
        }

        /// <summary>
        /// First name, last name and mobile must each contain a non-whitespace character, while
        /// other phone, email and the three address lines may stay empty. Every missing required
        /// field adds its own message, so the user sees all problems at once.
        /// </summary>
        public OperationResult<Guid> Save()
        {
            // Starts as success and relies on AddFailMessage to switch the status to Fail, which
            // the check below reads.
            var res = OperationResult<Guid>.OkResult(Guid.Empty);
            if (String.IsNullOrWhiteSpace(this.FirstName))
            {
                res = res.AddFailMessage("First Name is required");
            }

            if (String.IsNullOrWhiteSpace(this.LastName))
            {
                res = res.AddFailMessage("Last Name is required");
            }

            if (String.IsNullOrWhiteSpace(this.Mobile))
            {
                res = res.AddFailMessage("Mobile is required");
            }

            // Nothing is saved when any required field is missing.
            if (res.Status == OperationStatus.Fail)
                return res;

            // Optional fields are passed as they stand, as an empty string when left blank.
            var saveResult=UtilityAddRespondentViewModel.saveRespondent(new SaveRespondentEdit(this.LocationInfo.LocationId,
                                                                      this.FirstName,
                                                                      this.LastName,
                                                                      this.Mobile,
                                                                      this.OtherPhone,
                                                                      this.Email,
                                                                      this.Address1,
                                                                      this.Address2,
                                                                      this.Address3));

            return saveResult;
        }
    }
}
