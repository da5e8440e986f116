/*
 * XML-mapped extension point: its key, an optional parent point key and its candidate items.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ObviNix.ExtensionPoint.Entities
{
    [Serializable]
    public class ExtensionPointHeader
    {
        [XmlAttribute]
        public string Key { get; set; }
        /// <summary>
        /// When set, only items tied to the parent point's chosen item are candidates.
        /// </summary>
        [XmlAttribute]
        public string ExtensionPointInheritKey { get; set; }
        [XmlElement("ExtensionPointItem")]
        public List<ExtensionPointItem> Items { get; set; }
    }
}
