/*
 * Routine names in the paises schema. Unlike most siblings, the members are lower-case, and the
 * by-id routine is spelled 'read_byid' with no underscore.
 */
namespace ObviNix.Helpers
{
    public static partial class Procedures
    {
        public static class Paises
        {
            public const string read_all = "paises.sp_paises_read";
            public const string insert = "paises.sp_paises_insert";
            public const string update = "paises.sp_paises_update";
            public const string read_by_id = "paises.sp_paises_read_byid";
        }
    }
}
