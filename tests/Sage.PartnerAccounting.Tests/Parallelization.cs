using Xunit;

// The modules keep their record handles in static fields, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
