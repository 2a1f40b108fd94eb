using Xunit;

// WinForms under Mono runs on one X connection: the UI tests must not run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
