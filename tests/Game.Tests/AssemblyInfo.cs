using Xunit;

// The tests share the engine stand-in's one scene and player loop.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
