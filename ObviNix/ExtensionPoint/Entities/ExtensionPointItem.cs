/*
 * XML-mapped candidate handler for an extension point, with a matching criterion, handler type and
 * assembly names, and fallback flags.
 */
using System;
using System.Xml.Serialization;

namespace ObviNix.ExtensionPoint.Entities
{
    [Serializable]
    public class ExtensionPointItem
    {
        [XmlAttribute]
        public string Key { get; set; }
        [XmlAttribute]
        public string Description { get; set; }
        [XmlElement]
        public ExtensionPointItemCriteria Criteria { get; set; }
        [XmlAttribute]
        public string Handler { get; set; }
        [XmlAttribute]
        public string Assembly { get; set; }
        /// <summary>
        /// Ties this item to the Key of the item chosen for the parent extension point.
        /// </summary>
        [XmlAttribute]
        public string ItemInheritKey { get; set; }
        /// <summary>
        /// A default item without a criterion is skipped during matching and used only as a
        /// fallback.
        /// </summary>
        [XmlAttribute]
        public bool IsDefault { get; set; }
    }
}
