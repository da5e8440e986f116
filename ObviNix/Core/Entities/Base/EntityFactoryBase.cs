using ObviNix.Common.Log;
using System;
using System.Collections.Generic;

namespace ObviNix.Core.Entities.Base
{
    /// <summary>
    ///     Factory Base, que se utiliza para generar la instancia de un objeto a partir de un id unico.
    /// </summary>
    /// <typeparam name="E">Tipo de dato de la Entidad</typeparam>
    /// <typeparam name="R">La clase de la Factory.</typeparam>

    /*
     * INSTRUCCIONES DE USO
     *  Crear una clase abstacta MiEN y generar una lista de constantes para enumerar las posibilidades 

            public abstract class MiEN : EntityFactoryBase<MiEN, MiENFactory>
            {
                public const int TIPO_P1 = 1;
                public const int TIPO_P2 = 2;
            }

        Crear una clase hija para cada subtipo. Estas se registran cuando se invoco por primera vez a la clase factory. 

            public class P1 : MiEN
            {
            }

            public class P2 : MiEN
            {
            }
      
        Crear el Factory, implementando las clases concretas que se puede obtener, utilizando el metodo .AddType<T>(ID_UNICO)

            public class MiENFactory : EntityFactoryBase<MiEN, MiENFactory>
            {
                protected override void PopulateEntityTypeList()
                {
                    AddType<P1>(MiEN.TIPO_P1);
                    AddType<P2>(MiEN.TIPO_P2);
                }
            }

        Metodos de uso.
            MiEN en1 = MiENFactory.GetInstance(MiEN.TIPO_P1);
            MiEN en2 = MiENFactory.GetInstance(MiEN.TIPO_P2);
    */

    public abstract class EntityFactoryBase<E, R>
        where R : EntityFactoryBase<E, R>, new()
    {
        /// <summary>
        /// Diccionario para guardar el tipo de cada ENTIDAD inspeccionada## ID DEBE SER UNICO.
        /// </summary>
        private Dictionary<long, Type> typeList;

        /// <summary>
        /// A sobreescribir con las distintas subclases que se materializan para poblar en el Factory
        /// </summary>
        protected abstract void PopulateEntityTypeList();

        /// <summary>
        ///  Protegido para que unicamente este accesible entre heredados
        /// </summary>
        protected Dictionary<long, Type> TypeList
        {
            get
            {
                if (this.typeList == null)
                {
                    this.typeList = new Dictionary<long, Type>();
                }
                return this.typeList;
            }
        }

        /// <summary>
        ///  Protegido para que unicamente este accesible entre heredados
        ///  Carga de cada entidad, y su identificador ## ID DEBE SER UNICO.
        /// </summary>
        /// <typeparam name="T">Define el tipo de ENTIDAD con la que es extendida</typeparam>
        /// <param name="entityID">Es el ID unico con el que va a ser registardo.</param>
        protected void AddType<T>(long entityID) where T : E, new()
        {
            // Registering the same ID twice throws, because Dictionary.Add rejects duplicate keys.
            TypeList.Add(entityID, typeof(T));
        }

        /// <summary>
        ///  Metodo estatico que otorga una instancia de la subclase de <typeparamref name="E"/>
        /// </summary>
        /// <param name="entityID">ID Unico de la subclase particular que se quiere instanciar de esa clase.</param>
        /// <returns>Entidad de la subclase pedida</returns>
        public static E GetInstance(long entityID)
        {
            // Every call creates a new factory and registers its types again, so nothing is cached
            // between calls.
            R factory = new R();
            factory.PopulateEntityTypeList();

            // An unknown ID returns default(E), which is null for reference types, rather than
            // throwing.
            if (!factory.TypeList.ContainsKey(entityID))
            {
                return default(E);
            }
            else
            {
                // Types were registered with new(), so Activator creates them through their
                // parameterless constructor.
                E retValue = (E)Activator.CreateInstance(factory.TypeList[entityID]);
                if (retValue == null)
                {
                    var msg = string.Format("No se pudo instanciar la clase {0} con el ID {1}", factory.ToString(), entityID);
                    LoggerContainer.Instance.AddLog(msg, LogType.Error);
                }

                return retValue;
            }
        }
    }
}
