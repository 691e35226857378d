using Xunit;

// The parts' tests share one display, the working folder and Mono's registry: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
