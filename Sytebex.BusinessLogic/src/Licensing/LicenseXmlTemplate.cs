/*
 * XML shape of a license, with root element License and one child element per property. Dates are
 * dd.MM.yyyy strings, and a MaxMajorVersion of 0 means no version cap.
 */
namespace Sytebex.BusinessLogic.Licensing
{
    using System.Xml.Serialization;

    [XmlRootAttribute(ElementName = "License")]
    public class LicenseXmlTemplate
    {
        [XmlElement]
        public string ComputerID { get; set; }

        [XmlElement]
        public string ExpireDate { get; set; }

        [XmlElement]
        public string MaxReleaseDate { get; set; }

        [XmlElement]
        public int MaxMajorVersion { get; set; }

        [XmlElement]
        public int MaxMinorVersion { get; set; }

        [XmlElement]
        public bool CustomReportStateOfGarvivikVisible { get; set; }
    }
}
