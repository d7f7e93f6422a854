using Xunit;

// The CIRM library keeps its connection, settings and log in static fields, and its dialogs are modal.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
