/*
 * Holds SQL where-clause text that matches rows whose activo column is true.
 */
using System;

namespace ObviNix.Core.Service.Dalc.ORM
{
    public static class Filters
    {
        public static String WHERE_ACTIVE_FILTER = "activo = true";
    }
}
