// The app keeps process-wide state (DependencyService, Mvx IoC, the native stand-ins' object table): test classes run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
