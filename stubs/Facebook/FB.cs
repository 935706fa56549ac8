// Stand-in for the Facebook SDK (a sign-in service, not rebuilt): Init calls back as initialised,
// ActivateApp does nothing here.
namespace Facebook
{
    public delegate void InitDelegate();

    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(InitDelegate onInitComplete)
        {
            IsInitialized = true;
            onInitComplete();
        }

        public static void ActivateApp() { }
    }
}
