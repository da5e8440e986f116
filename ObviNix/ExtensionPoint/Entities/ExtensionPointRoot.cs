/*
 * Document root mapped to the ExtensionPoints element; each ExtensionPointHeader child element
 * becomes one entry in Items.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ObviNix.ExtensionPoint.Entities
{
    [Serializable]
    [XmlRoot("ExtensionPoints")]
    public class ExtensionPointRoot
    {
        [XmlElement("ExtensionPointHeader")]
        public List<ExtensionPointHeader> Items { get; set; }
    }
}
