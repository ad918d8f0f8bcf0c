// Mono's WinForms crashes when forms are created on several threads at once.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
