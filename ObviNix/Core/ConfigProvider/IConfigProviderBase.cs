using ObviNix.Core.Entities;
using System.Collections.Generic;
using ObviNix.Core.Entities.Interfaces;

namespace ObviNix.Core.ConfigProvider
{
    /// <summary>
    /// Parameter lookups by name or category, plus module resolution for a request.
    /// </summary>
    public interface IConfigProviderBase
    {
        /// <summary>
        /// Retorna el parametro (clase Param) que posea la cadena pasada por parametro
        /// </summary>
        Param GetParamByText(string Text);

        /// <summary>
        /// Retorna el valor (string) del parametro (clase Param) que posea la cadena pasada por parametro
        /// </summary>
        string GetParamValueByText(string Text);

        /// <summary>
        /// Retorna lista de parametros (clase Param) que posean la categoria pasada por parametro
        /// </summary>
        List<Param> GetByCategoryName(string Text);

        /// <summary>
        /// Retorna lista de valores (String) contenida en los parametros (clase Param) que posean la categoria pasada por parametro
        /// </summary>
        List<string> GetParamsValuesByCategoryName(string Text);

        /// <summary>
        /// Retorna la pagina por la cual se esta solicitando
        /// </summary>
        Module GetCurrentModule(IUser user, string controllerActionRoute,int moduleTypeAction,int moduleTypeMenuAction);

        /// <summary>
        /// Closes the session held by the shared ORM manager, not one owned by the provider, so it
        /// also affects other code using that same session.
        /// </summary>
        void CloseProviderSession();
    }
}
