/*
 * Keeps the current user, terminal, token and alert collection, storing each in a place chosen on
 * every access by whether HttpContext.Current exists. In a web request, User and Terminal go
 * through SessionManager, while Token and Alerts sit in HttpContext.Current.Items and so last only
 * for that request. Outside the web, all four live in this instance's fields. Because the check
 * runs on each get and set, a value stored in one mode is not seen from the other.
 */
using System;
using System.Linq;
using ObviNix.Common.Context;
using ObviNix.Common.Validations;
using ObviNix.Core.Entities.Interfaces;
using System.Web;

namespace ObviNix.Core.Common.Context
{
    public abstract class ApplicationContextBase : ApplicationContextGeneric, IApplicationContextCore
    {
        /// <summary>
        /// Backing store for Alerts only when there is no HttpContext; it is created on the first
        /// read and then reused.
        /// </summary>
        private BusinessValidationCollection alerts;
        #region Properties
        public override BusinessValidationCollection Alerts
        {
            get
            {
                if (this.HasHttpContext)
                {
                    // Creates a new collection in Items on the first read of each request, so
                    // alerts never carry over between web requests.
                    return this.GetValueFromHttpContextWithLazyLoad<BusinessValidationCollection>("Alerts");
                }
                else
                {
                    if (this.alerts == null)
                    {
                        alerts = new BusinessValidationCollection();
                    }

                    return alerts;
                }

            }
        }
        /// <summary>
        /// Usuario del sistema.
        /// </summary>
        protected IUser user;
        public virtual IUser User
        {
            get
            {
                if (this.HasHttpContext)
                {
                    // Reads the session key "Usuario", the same key the setter writes; an absent
                    // key gives null.
                    return this.GetValueFromSession<IUser>("Usuario");
                }
                else
                {
                    return this.user; 
                }
               
            }
            set
            {
                if (this.HasHttpContext)
                {
                    this.SetValueToSession("Usuario",value);
                }
                else
                {
                    this.user = value; 
                }
               
            }
        }
        /// <summary>
        /// Terminal a cargo del sistema.
        /// </summary>
        protected ITerminal terminal;
        public virtual ITerminal Terminal
        {
            get 
            {
                if (this.HasHttpContext)
                {
                    // Reads the session key "Terminal"; an absent key gives null.
                    return this.GetValueFromSession<ITerminal>("Terminal");
                }
                else
                {
                    return this.terminal;
                }
            }
            set 
            {
                if (this.HasHttpContext)
                {
                    this.SetValueToSession("Terminal", value);
                }
                else
                {
                    this.terminal = value;
                }
            }
        }
        /// <summary>
        /// Token que será utilizado para la comunicacion
        /// </summary>
        protected IToken token;
        public IToken Token
        {
            get
            {
                if (this.HasHttpContext)
                {
                    // Token is kept in Items, so unlike User and Terminal it lasts for one web
                    // request only.
                    return this.GetValueFromHttpContext<IToken>("Token");
                }
                else
                {
                    return this.token;
                }
            }
            set
            {
                if (this.HasHttpContext)
                {
                    this.SetValueToHttpContext("Token", value);
                }
                else
                {
                    this.token = value;
                }
            }
        }
        /// <summary>
        /// Retorna falso si no existe el HttpContext (Ej. Windows Forms, o Consola)
        /// </summary>
        public bool HasHttpContext { get { return HttpContext.Current != null; } }
        /// <summary>
        /// Retorna falso si no existe la sesión de Http (Http; HttpContext.Current != null) - (Windos Forms; HttpContext.Current == null)
        /// </summary>
        public bool HasSessionContext { get { return SessionManager.HasSessionContext; } }
        #endregion

        /// <summary>
        /// Checks KeyIsNull before calling Get, so a missing key returns null, because R is
        /// constrained to a reference type.
        /// </summary>
        protected R GetValueFromSession<R>(string key)where R:class
        {
            if (!SessionManager.KeyIsNull(key))
	        {
                return SessionManager.Get<R>(key);
	        }

            return default(R);
        }

        protected void SetValueToSession(string key, object value)
        {
            SessionManager.Set(key, value);
        }

        #region HttpContext

        /// <summary>
        /// Dereferences HttpContext.Current directly, so callers check HasHttpContext first.
        /// </summary>
        protected R GetValueFromHttpContext<R>(string key) where R : class
        {
            // The as-cast returns null both for a missing key and for a value of another type,
            // rather than throwing.
            return HttpContext.Current.Items[key] as R;
        }
        protected R GetValueFromHttpContextWithLazyLoad<R>(string key) where R : class, new()
        {
            // Uses Contains rather than a null check, so a key already set to null is not replaced
            // and the method returns null.
            if (!HttpContext.Current.Items.Contains(key))
	        {
		         HttpContext.Current.Items[key] = new R();
	        }

            return GetValueFromHttpContext<R>(key);
        }

        protected void SetValueToHttpContext(string key, object param)
        {
            HttpContext.Current.Items[key] = param;
        }

        #endregion
    }
}
