/*
 * Routine names spanning two schemas. Profile reads use get_ routines in sys_profiles and writes
 * use sp_ routines there. The modules assigned to a profile are read and inserted through separate
 * routines in sys_modules_profiles.
 */
namespace ObviNix.Helpers
{
    public static partial class Procedures
    {
        public static class Profiles {
            public const string READ_ALL = "sys_profiles.get_profile_rol_all";
            public const string READ_BY_ROL_ID = "sys_profiles.get_profile_rol_byrolid";
            public const string INSERT = "sys_profiles.sp_sys_profiles_insert";
            public const string READ_BY_ID = "sys_profiles.get_profile_rol_byprofileid";
            public const string UPDATE = "sys_profiles.sp_sys_profiles_update";
            public const string READ_MODULES_BY_ID = "sys_modules_profiles.get_sysmodulesprofiles_by_profile";
            public const string INSERT_PROFILES_MODULES = "sys_modules_profiles.sp_sysmodulesprofiles_insert";
        }
    }
}
