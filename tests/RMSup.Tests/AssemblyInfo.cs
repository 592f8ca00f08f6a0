using Xunit;

// Every test drives forms on the one UI thread of Ui.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
