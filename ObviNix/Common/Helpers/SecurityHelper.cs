/*
 * Reports whether the current Windows process identity is in the built-in Administrators role.
 * Under UAC, an unelevated process gets false.
 */
using System.Security.Principal;


namespace ObviNix.Common.Helpers
{
    public static class SecurityHelper
    {
        public static bool IsAdmPrivilege()
        {
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                return principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
        }
    }
}
