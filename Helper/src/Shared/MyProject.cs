using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.Devices;

namespace Helper.My
{
    /// <summary>
    /// The helper's VB "My" namespace (My.Application, My.Computer), which the first commit calls
    /// but does not hold. It sits in the files compiled into quameVik.exe because LiveUpdateForm
    /// uses it there too; Info describes the program that was started (Helper.exe).
    /// </summary>
    [Microsoft.VisualBasic.HideModuleName()]
    public static class MyProject
    {
        private static readonly ConsoleApplicationBase m_Application = new ConsoleApplicationBase();
        private static readonly Computer m_Computer = new Computer();

        /// <summary>Command-line arguments (without the program's own path) and application info.</summary>
        public static ConsoleApplicationBase Application
        {
            get { return m_Application; }
        }

        /// <summary>Computer info, file system and network.</summary>
        public static Computer Computer
        {
            get { return m_Computer; }
        }
    }
}
