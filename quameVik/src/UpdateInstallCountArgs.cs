/*
 * Event data holding an install count, readable through InstallCount; no member shown here assigns
 * it, so it stays zero.
 */
using System;
using System.Management;


namespace quameVik
{
    public class UpdateInstallCountArgs : EventArgs
    {
        private int installCount;

        public int InstallCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]  get
            {
                return installCount;
            }
        }
    }
}
