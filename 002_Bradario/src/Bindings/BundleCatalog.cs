namespace Bindings
{
    /// <summary>
    /// The content bundles the clients' art comes in. The clients of every kind ship with the
    /// game's own art, so each kind is loaded.
    /// </summary>
    public static class BundleCatalog
    {
        public static bool IsLoaded(EventKind kind)
        {
            return true;
        }
    }
}
