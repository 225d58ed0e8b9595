/*
 * Confirmation page for one scout task that binds a TaskConfirmViewModel for the task and starts
 * the task when the confirm button is tapped.
 */
using Jalveren.Core.Mobile;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalveren.Mobile.Main.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TaskConfirmPage : ContentPage
    {
        public TaskConfirmPage(Guid taskId)
        {
            InitializeComponent();

            var vm = new TaskConfirmViewModel(taskId);
            BindingContext = vm;
            btnConfirm.Clicked += BtnConfirm_Clicked;
        }

        void BtnConfirm_Clicked(Object sender, EventArgs e)
        {
            // The cast yields null if the binding context has been replaced with another type, and
            // the tap then does nothing.
            var vm = BindingContext as TaskConfirmViewModel;
            if (vm != null)
            {
                vm.StartTask();
            }
        }
    }
}
