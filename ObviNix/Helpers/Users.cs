namespace ObviNix.Helpers
{
    public static partial class Procedures
    {
        /// <summary>
        /// Login, password recovery and lookups from a user to profiles and roles.
        /// </summary>
        public static class Users
        {
            //Cuando se puede loguear con el usuario y contraseþa ingresada
            public const string user_login = "sys_users.sp_usr_login_terminal";

            //Cuando se recupera la pass y se la envía
            public const string forgot_my_pass = "sys_users.sp_usr_forgot_my_pass";

            /// <summary>
            /// Runs in two steps: first the profiles of a user, then the roles of each profile.
            /// </summary>
            public const string profile_by_user = "sys_users.get_profiles_by_user";
            public const string rol_by_profile = "sys_users.get_roles_by_profile";
            public const string update = "sys_users.sp_sysusers_update";
        }
    }
}
