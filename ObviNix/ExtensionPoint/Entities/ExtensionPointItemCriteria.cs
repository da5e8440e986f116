/*
 * Holds a boolean expression, taken from element text, evaluated against variable v.
 */
using System;
using System.Xml.Serialization;

namespace ObviNix.ExtensionPoint.Entities
{
    [Serializable]
    public class ExtensionPointItemCriteria
    {
        [XmlText]
        public string Value { get; set; }
    }
}
