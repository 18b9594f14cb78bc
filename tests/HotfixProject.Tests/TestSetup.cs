using Xunit;

// The host's stand-ins keep static state (resources, clock, scene), as one Unity player does: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
