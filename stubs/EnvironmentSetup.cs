namespace Helper
{
    /// <summary>
    /// Stand-in for the obfuscator's runtime start-up call that LiveUpdateForm.InvokeSharedAction
    /// makes but whose class the first commit does not hold. This build carries no obfuscator
    /// runtime, so there is nothing to start.
    /// </summary>
    public static class EnvironmentSetup
    {
        public static class Bootstrap
        {
            public static void CusV631z4o0ca()
            {
            }
        }
    }
}
