using Xunit;

// Xamarin.Forms keeps static state (Application.Current, DependencyService, MessagingCenter):
// every test runs in one collection, one at a time.
[assembly: CollectionBehavior(CollectionBehavior.CollectionPerAssembly, DisableTestParallelization = true)]
