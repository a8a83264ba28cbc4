/*
 * Maps an XML Receipt element, with its store attributes and an optional nested Error element, for
 * XmlSerializer.
 */
using System;
using System.Xml.Serialization;

namespace Integrator
{
    [Serializable]
    [XmlRoot("Receipt")]
    public class EdgeXmlResponseValues
    {
        [XmlAttribute]
        public string StoreShortName { get; set; }
        [XmlAttribute]
        public int StoreID { get; set; }
        [XmlAttribute]
        public string StoreName { get; set; }
        [XmlAttribute]
        public string Password { get; set; }

        /// <summary>
        /// Left null when the Receipt has no Error child element.
        /// </summary>
        [XmlElement("Error")]
        public EdgeXmlError Error { get; set; }
    }

    [Serializable]
    public class EdgeXmlError
    {
        /// <summary>
        /// An attribute value that is not a valid integer makes XmlSerializer throw instead of
        /// giving 0.
        /// </summary>
        [XmlAttribute]
        public int Number { get; set; }
        [XmlAttribute]
        public string Source { get; set; }
        [XmlAttribute]
        public string Description { get; set; }
    }
}
