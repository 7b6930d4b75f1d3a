namespace Helper
{
    /// <summary>
    /// Stand-in for the obfuscator's runtime start-up call that LiveUpdateForm.InvokeSharedAction
    /// makes but whose class the first commit does not hold. This build carries no obfuscator
    /// runtime, so there is nothing to start.
    /// </summary>
    internal static class EnvironmentSetup
    {
        internal static class Bootstrap
        {
            internal static void CusV631z4o0ca()
            {
            }
        }
    }
}
