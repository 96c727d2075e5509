namespace SignIn.Common.ServiceContainer
{
    /// <summary>
    /// Each value names a Unity lifetime manager; ContainerControlled = 0 is the default.
    /// </summary>
    public enum LifetimeManagerType
    {
        ContainerControlled = 0,
        Transient = 1,
        Hierarchical = 2,
        PerResolve = 3,
        PerThread = 4,
        ExternallyControlled = 5,
        // Name other parts use for the value above.
        Singleton = ContainerControlled,
    }
}
