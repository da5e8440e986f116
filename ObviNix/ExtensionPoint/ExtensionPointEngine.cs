/*
 * Chooses and instantiates a handler type for a named extension point, using XML rules that are
 * either loaded lazily from a file or supplied as a string. Resolve asks ResolveExtensionPointItem
 * for one matching item, then loads that item's assembly by name and creates the handler by
 * reflection. Each criterion is evaluated as a boolean expression with the input object bound to
 * v. A point may name a parent point, which is resolved first so that only items tied to the
 * parent's choice are considered. All callers share the parsed rules through one static field.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using ObviNix.Common.Serializers;
using ObviNix.ExpressionEvaluator;
using ObviNix.ExtensionPoint.Entities;
using ObviNix.Exceptions;

namespace ObviNix.ExtensionPoint
{
    public static class ExtensionPointEngine
    {
        /// <summary>
        /// Name under which the evaluated object is exposed to criterion expressions.
        /// </summary>
        private const string VAR_NAME = "v";
        private const string EXTENSION_POINTS_PATH_KEY = "ExtensionPointsPath";
        private const string EXTENSION_POINTS_DEFAULT_FILE_NAME = "ExtensionPoints.xml";

        private static ExtensionPointRoot root;

        private static ExtensionPointRoot ExtensionPointList
        {
            get
            {
                // Loads only when root is null, so after SetExtensionPointContent clears the
                // content, the next access reloads it from disk.
                if (root == null)
                {
                    XmlSerializerHelper serializer = new XmlSerializerHelper();
                    string path;
                    // The appSettings path takes precedence; otherwise the file is looked for next
                    // to this engine's assembly.
                    if (ConfigurationManager.AppSettings.AllKeys.Contains(EXTENSION_POINTS_PATH_KEY))
                    {
                        path = ConfigurationManager.AppSettings[EXTENSION_POINTS_PATH_KEY];
                    }
                    else
                    {
                        path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), EXTENSION_POINTS_DEFAULT_FILE_NAME);
                    }

                    root = serializer.DeserializeFromFile<ExtensionPointRoot>(path);
                }

                return root;
            }
        }

        public static bool IsExtensionPointContentSetted
        {
            get { return root != null; }
        }

        private static ExtensionPointItem ResolveExtensionPointItem(string extensionPointKey, object itemToEval, bool couldBeNullInstance = false)
        {
            ExtensionPointHeader extensionPoint = ExtensionPointList.Items.FirstOrDefault(ep => ep.Key == extensionPointKey);

            if (extensionPoint == null)
            {
                throw new Exception(string.Format("No se pudo encontrar el punto de extension con la key: {0}", extensionPointKey));
            }

            List<ExtensionPointItem> items = new List<Entities.ExtensionPointItem>();
            string itemInheritKey = null;
            if (!string.IsNullOrEmpty(extensionPoint.ExtensionPointInheritKey))
            {
                // The parent is resolved with the same input and without allowing null, so a
                // parent with no match throws here.
                itemInheritKey = ResolveExtensionPointItem(extensionPoint.ExtensionPointInheritKey, itemToEval).Key;
            }

            ExpressionEval<bool> evaluator = new ExpressionEval<bool>();
            evaluator.AddVariable(VAR_NAME, itemToEval);

            var itemsSource = extensionPoint.Items;
            if (!string.IsNullOrEmpty(itemInheritKey))
            {
                // Example: if the parent resolves to item A, only items whose ItemInheritKey is A
                // remain candidates.
                itemsSource = itemsSource.Where(i => i.ItemInheritKey == itemInheritKey).ToList();
            }

            foreach (var item in itemsSource)
            {
                // An item matches when its non-empty criterion evaluates true; default items
                // without a criterion are held back for the fallback.
                if (item.Criteria != null && !string.IsNullOrEmpty(item.Criteria.Value))
                {
                    if (evaluator.Eval(item.Criteria.Value))
                    {
                        items.Add(item);
                    }
                }
                else if (!item.IsDefault)
                {
                    items.Add(item);
                }
            }

            // Several matches are ambiguous, so this throws and lists every matching item key.
            if (items.Count > 1)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("Se encontro más de un punto de extension. ExtensionPointKey: {0}.", extensionPoint.Key);
                items.ForEach(i => sb.AppendFormat(" ExtensionPointItemKey: {0}", i.Key));
                throw new Exception(sb.ToString());
            }

            // The fallback runs only when nothing matched, and it takes the first default in
            // document order.
            if (!items.Any())
            {
                if (string.IsNullOrEmpty(itemInheritKey))
                {
                    if (extensionPoint.Items.Count(i => i.IsDefault) > 0)
                    {
                        items.Add(extensionPoint.Items.FirstOrDefault(i => i.IsDefault));
                    }
                }
                else
                {
                    // With a parent, a default tied to the parent's item is preferred, then a
                    // default with no ItemInheritKey.
                    if (extensionPoint.Items.Count(i => i.IsDefault && i.ItemInheritKey == itemInheritKey) > 0)
                    {
                        items.Add(extensionPoint.Items.FirstOrDefault(i => i.IsDefault && i.ItemInheritKey == itemInheritKey));
                    }
                    if (!items.Any())
                    {
                        if (extensionPoint.Items.Count(i => i.IsDefault && i.ItemInheritKey == null) > 0)
                        {
                            items.Add(extensionPoint.Items.FirstOrDefault(i => i.IsDefault && i.ItemInheritKey == null));
                        }
                    }
                }
            }

            if (!couldBeNullInstance && !items.Any())
            {
                throw new GenericException(string.Empty, string.Format("No se encontro ningun punto de extension que cumpla las condiciones. ExtensionPointKey: {0}", extensionPoint.Key));
            }

            return items.FirstOrDefault();
        }

        /// <summary>
        /// Replaces the cached rules with parsed XML text; null or empty text clears them so the
        /// next lookup reads the file.
        /// </summary>
        public static void SetExtensionPointContent(string extensionPointContent)
        {
            if (!string.IsNullOrEmpty(extensionPointContent))
            {
                XmlSerializerHelper serializer = new XmlSerializerHelper();
                root = serializer.Deserialize<ExtensionPointRoot>(extensionPointContent, null);
            }
            else
            {
                root = null;
            }
        }

        /// <summary>
        /// Returns default(T) when couldBeNullInstance is true and no item resolved; otherwise
        /// returns the created handler cast to T.
        /// </summary>
        public static T Resolve<T>(string extensionPointKey, object itemToEval, bool couldBeNullInstance = false, params object[] args)
        {
            var item = ResolveExtensionPointItem(extensionPointKey, itemToEval, couldBeNullInstance);

            T result = default(T);
            if (item != null)
            {
                Assembly assembly = Assembly.Load(item.Assembly);
                // The handler is found by exact full type name among the assembly's types.
                Type type = assembly.GetTypes().FirstOrDefault(d => d.FullName.Equals(item.Handler));

                if (args.Length == 0)
                {
                    result = (T)Activator.CreateInstance(type);
                }
                else
                {
                    // The args are passed as one object[] argument, so the handler needs a
                    // constructor that takes a single object array.
                    result = (T)Activator.CreateInstance(type, new object[] { args.ToArray() });
                }

            }

            return result;
        }
    }
}
