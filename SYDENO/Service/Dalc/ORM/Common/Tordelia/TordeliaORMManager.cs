/*
 * Supplies the ORM base with its settings: schema updating on, entity maps taken from the assembly
 * holding ParamMap, and the database file path and password read from app settings and decoded.
 */
using System.Reflection;
using System.Text;
using ObviNix.Common.Extensions;
using ObviNix.Core.Service.Dalc.ORM;
using SYDENO.Service.Dalc.ORM.Tordelia.EntitiesMaps;
using ObviNix.Common.Helpers;
using System.Configuration;

namespace SYDENO.Service.Dalc.ORM.Common.Tordelia
{
    public class TordeliaORMManager : ORMPortableManager
    {
        public TordeliaORMManager()
        {
        }

        protected override bool UpdateSchema { get { return true; } }

        protected override Assembly GetAssemblyMappings()
        {
            return Assembly.GetAssembly(typeof(ParamMap));
        }

        protected override string GetDBFilePath()
        {
            var dbKey = ConfigurationManager.AppSettings["DBFilePath"];
            // The stored path is decoded first, and only then rebased onto the current root by
            // FileHelper.
            return FileHelper.ConvertFilePathToCurrentRoot(Encoding.UTF8.DecodeMoonWalkBase64(dbKey));
        }
        protected override string GetPwd()
        {
            var dbKey = ConfigurationManager.AppSettings["DBPwd"];
            return Encoding.UTF8.DecodeMoonWalkBase64(dbKey);
        }
    }
}
