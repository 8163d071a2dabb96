using Xunit;

// The tests share the engine's static state, so none run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
