/*
 * Serves configuration lookups from an in-memory list of Param entries, which a subclass must fill
 * through the protected field; the subclass also resolves modules. Name lookups upper-case both
 * sides, so they ignore case.
 */
using ObviNix.Core.Common;
using ObviNix.Core.Entities;
using ObviNix.Core.Entities.Interfaces;
using System.Linq;
using System.Collections.Generic;

namespace ObviNix.Core.ConfigProvider
{
    public abstract class ConfigProviderBase : IConfigProviderBase
    {
        protected List<Param> parameterList;

        public abstract Module GetCurrentModule(IUser user, string controllerActionRoute, int moduleTypeAction, int moduleTypeMenuAction);
        protected List<Param> ParameterList
        {
            get
            {
                return parameterList;
            }
        }

        public Param GetParamByText(string Text)
        {
            // First throws when no name matches; for example, "smtp" finds a parameter named
            // "Smtp".
            return ParameterList.Where(x => x.Name.ToUpper() == Text.ToUpper()).First();
        }

        public string GetParamValueByText(string Text)
        {
            return ParameterList.Where(x => x.Name.ToUpper() == Text.ToUpper()).First().Value;
        }

        public List<Param> GetByCategoryName(string Text)
        {
            // Only the argument is upper-cased, so a category matches only when its stored name is
            // already upper case.
            return ParameterList.Where(x => x.Category.Name == Text.ToUpper()).ToList();
        }

        public List<string> GetParamsValuesByCategoryName(string Text)
        {
            List<Param> listado = ParameterList.Where(x => x.Category.Name == Text.ToUpper()).ToList();
            return listado.Select(x => x.Value).ToList();
        }

        public void CloseProviderSession()
        {
            // Closes the session held by the shared ORM container, not state kept in this class.
            ORMManagerContainer.Instance.CloseSession();
        }
    }
}
