/*
 * Builds, encrypts, decrypts and validates license documents. GenerateLicenseXML serializes a
 * LicenseXmlTemplate to XML and, given an RSA key, passes it to EncodeStringRSA.
 * GetLicenseComputerId, ValidateEncodedLicense and GetDecodedLicense go back through
 * DecodeStringRSA and deserialize the same template. The two RSA helpers share one format: UTF-32
 * text is split into chunks, and each chunk is encrypted with PKCS#1 v1.5 padding, byte-reversed
 * and Base64-encoded, with the blocks simply concatenated. ToHexString and ToHexBytes are separate
 * hex conversions.
 */
namespace Sytebex.BusinessLogic.Licensing
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;

    public class LicenseBuilder
    {
        /// <summary>
        ///     Generates the license XML, encoded with RSA when a key is given.
        /// </summary>
        public string GenerateLicenseXML
        (
            string computerId, string expireDate, string maxRelDate, int maxMajorVersion,
            int maxMinorVersion, bool isStateOfGarvivikVisible, string encodeKey = ""
        )
        {
            string encodedLicenseXML = string.Empty;

            // Create an ASCIIEncoding to convert between byte array and string
            ASCIIEncoding convertor = new ASCIIEncoding();

            // File data = string license contents
            LicenseXmlTemplate license = new LicenseXmlTemplate
            {
                ComputerID = computerId,
                ExpireDate = expireDate,
                MaxReleaseDate = maxRelDate,
                MaxMajorVersion = maxMajorVersion,
                MaxMinorVersion = maxMinorVersion,
                CustomReportStateOfGarvivikVisible = isStateOfGarvivikVisible
            };

            // Serialize the data to XML format
            XmlSerializer SerializerObj = new XmlSerializer(typeof(LicenseXmlTemplate));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Registering an empty prefix and namespace stops the serializer from adding the
            // default xsi and xsd namespace declarations to the License root element.
            ns.Add("", "");

            MemoryStream memoryStream = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.OmitXmlDeclaration = false;
            // The writer encodes with ASCII and the same ASCIIEncoding turns the bytes back into a
            // string, so the XML declaration names that encoding and any non-ASCII character in
            // the inputs becomes '?'.
            settings.Encoding = convertor;
            XmlWriter xw = XmlWriter.Create(memoryStream, settings);

            SerializerObj.Serialize(xw, license, ns);

            encodedLicenseXML = convertor.GetString(memoryStream.ToArray());

            // With a null or empty key the plain XML is returned without encryption.
            if (!string.IsNullOrEmpty(encodeKey))
            {
                encodedLicenseXML = EncodeStringRSA(encodedLicenseXML, encodeKey);
            }

            return encodedLicenseXML;
        }

        /// <summary>
        ///     Retrieves the computer id from an encoded license.
        /// </summary>
        public string GetLicenseComputerId(string encodedData, string decodeRsaKey)
        {
            // The ID stays empty when decryption yields nothing, because DecodeStringRSA returns
            // an empty string on any failure; deserialization errors are not caught here and reach
            // the caller.
            string computerId = "";

            string decodedLicenseXml = DecodeStringRSA(encodedData, decodeRsaKey);

            if (!string.IsNullOrEmpty(decodedLicenseXml))
            {
                // Deserialize the XML line into a License object
                XmlSerializer deserializer = new XmlSerializer(typeof(LicenseXmlTemplate));
                TextReader textReader = new StringReader(decodedLicenseXml);
                LicenseXmlTemplate license = (LicenseXmlTemplate)deserializer.Deserialize(textReader);

                computerId = license.ComputerID;
            }

            return computerId;
        }

        /// <summary>
        /// Decrypts and deserializes the license, then checks it against computerId and the field
        /// rules. Any exception, including one from a missing ComputerID element, is swallowed and
        /// reported as false. The out values start as null or false and are filled as checks pass,
        /// so on a false return an earlier date may already be set.
        /// </summary>
        public bool ValidateEncodedLicense
        (
            string computerId, string encodedData, string decodeRsaKey, out DateTime? expireDate,
            out DateTime? maxReleaseDate, out Version maxVersion, out bool isCustomReportStateOfGarvivikVisible
        )
        {
            bool isValidLicense = false;
            expireDate = null;
            maxReleaseDate = null;
            maxVersion = null;
            isCustomReportStateOfGarvivikVisible = false;

            try
            {
                string decodedLicenseXml = DecodeStringRSA(encodedData, decodeRsaKey);

                if (!string.IsNullOrEmpty(decodedLicenseXml))
                {
                    // Deserialize the XML line into a License object
                    XmlSerializer deserializer = new XmlSerializer(typeof(LicenseXmlTemplate));
                    TextReader textReader = new StringReader(decodedLicenseXml);
                    LicenseXmlTemplate license = (LicenseXmlTemplate)deserializer.Deserialize(textReader);

                    // Computer IDs are compared case-insensitively by upper-casing both sides; a
                    // mismatch leaves the result false and the outputs untouched.
                    if (license.ComputerID.ToUpper().Equals(computerId.ToUpper()))
                    {
                        // An absent or empty ExpireDate means no expiration and leaves expireDate
                        // null; a present one must match dd.MM.yyyy exactly, with a two-digit day
                        // and month, or the whole license is rejected.
                        if (!string.IsNullOrEmpty(license.ExpireDate))
                        {
                            DateTime date;
                            var correctDate = DateTime.TryParseExact
                                (license.ExpireDate, "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture,
                                 System.Globalization.DateTimeStyles.None, out date);
                            if (!correctDate)
                            {
                                return false;
                            }

                            expireDate = date;
                        }

                        // The release-date cap follows the same rule as the expiration date.
                        if (!string.IsNullOrEmpty(license.MaxReleaseDate))
                        {
                            DateTime date;
                            var correctDate = DateTime.TryParseExact
                                (license.MaxReleaseDate, "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture,
                                 System.Globalization.DateTimeStyles.None, out date);
                            if (!correctDate)
                            {
                                return false;
                            }

                            maxReleaseDate = date;
                        }

                        if (license.MaxMajorVersion < 0 || license.MaxMinorVersion < 0)
                        {
                            return false;
                        }

                        // A major version of 0 means no version cap, so maxVersion stays null and
                        // the minor value is ignored; major 2 with minor 5 gives Version 2.5.
                        if (license.MaxMajorVersion > 0)
                        {
                            maxVersion = new Version(license.MaxMajorVersion, license.MaxMinorVersion);
                        }

                        isCustomReportStateOfGarvivikVisible = license.CustomReportStateOfGarvivikVisible;

                        isValidLicense = true;
                    }
                }
            }
            catch
            {
            }

            return isValidLicense;
        }

        public string GetDecodedLicense(string encodedLicense, string decodeKey)
        {
            return DecodeStringRSA(encodedLicense, decodeKey);
        }

        /// <summary>
        /// The key XML must hold at least the public parameters. With a 1024-bit key each chunk is
        /// 128 - 42 = 86 bytes of UTF-32 text, so a 500-byte input gives loopCount 5 and six
        /// chunks, five of 86 bytes and one of 70. Each chunk encrypts to exactly 128 bytes, which
        /// is 172 Base64 characters.
        /// </summary>
        private string EncodeStringRSA(string inputData, string encodeKeyXml)
        {
            RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
            RSA.FromXmlString(encodeKeyXml);
            int chunkSizeInBytes = RSA.KeySize / 8;
            byte[] originalContents = Encoding.UTF32.GetBytes(inputData);
            int encodeOffset = chunkSizeInBytes - 42;
            int originalContentsLength = originalContents.Length;
            int loopCount = originalContentsLength / encodeOffset;

            StringBuilder resultString = new StringBuilder();
            // The loop runs loopCount + 1 times to pick up the remainder; when the length is an
            // exact multiple of the chunk size, the final chunk is empty and still produces a full
            // encrypted block.
            for (int i = 0; i <= loopCount; i++)
            {
                int dataLength = originalContentsLength - (encodeOffset * i) > encodeOffset ? encodeOffset : originalContentsLength - (encodeOffset * i);
                byte[] tempArray = new byte[dataLength];
                Buffer.BlockCopy(originalContents, encodeOffset * i, tempArray, 0, tempArray.Length);
                byte[] encryptedByteArray = RSA.Encrypt(tempArray, false);
                // The byte order is reversed before Base64 encoding; DecodeStringRSA reverses each
                // block back before decrypting, so both sides must keep this step in step.
                Array.Reverse(encryptedByteArray);

                resultString.Append(Convert.ToBase64String(encryptedByteArray));
            }

            return resultString.ToString();
        }

        /// <summary>
        ///  Decode the content for use.
        /// </summary>
        /// <param name="inputData">Encoded data</param>
        /// <param name="decodeKey">Key for decode</param>
        private string DecodeStringRSA(string inputData, string decodeKey)
        {
            string outputData = string.Empty;
            try
            {
                RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
                RSA.FromXmlString(decodeKey);
                int keySize = RSA.KeySize;
                // This is the Base64 length of one encrypted block of keySize/8 bytes, rounded up
                // to a whole 4-character group. A 1024-bit key gives 128 bytes, 128 % 3 = 2, so 42
                // * 4 + 4 = 172 characters; a 2048-bit key gives 256 bytes and 344 characters.
                int chunkSizeInBase64 = ((keySize / 8) % 3) != 0 ? ((((keySize / 8) / 3) * 4) + 4) : (((keySize / 8) / 3) * 4);
                // Integer division drops any trailing characters shorter than a full block, and an
                // input shorter than one block decodes to an empty string.
                int loopCount = inputData.Length / chunkSizeInBase64;
                ArrayList arrayList = new ArrayList();
                for (int i = 0; i < loopCount; i++)
                {
                    byte[] tempArray = Convert.FromBase64String(inputData.Substring(chunkSizeInBase64 * i, chunkSizeInBase64));
                    Array.Reverse(tempArray);
                    // Decryption needs the private parameters in decodeKey; the plain blocks are
                    // appended in order and turned into one UTF-32 string only after every block
                    // succeeds.
                    arrayList.AddRange(RSA.Decrypt(tempArray, false));
                }
                outputData = Encoding.UTF32.GetString((arrayList.ToArray(System.Type.GetType("System.Byte")) as byte[]));
            }
            catch (Exception ex)
            {
                // Any failure, such as bad key XML, bad Base64 or the wrong key, is traced and
                // leaves the empty string, which callers read as no license.
                System.Diagnostics.Trace.TraceError(ex.Message);
            }

            return outputData;
        }

        /// <summary>
        /// Produces lower-case two-digit pairs, so {0x0A, 0xFF} gives "0aff"; null stays null and
        /// an empty array gives an empty string.
        /// </summary>
        public string ToHexString(byte[] hex)
        {
            if (hex == null)
            {
                return null;
            }
            if (hex.Length == 0)
            {
                return string.Empty;
            }

            var sb = new StringBuilder();
            foreach (var b in hex)
            {
                sb.Append(b.ToString("x2"));
            }

            return sb.ToString();
        }

        public byte[] ToHexBytes(string hex)
        {
            if (hex == null)
            {
                return null;
            }
            if (hex.Length == 0)
            {
                return new byte[0];
            }

            // An odd-length string loses its last character, so "abc" gives the single byte 0xAB;
            // a non-hex pair makes Convert.ToByte throw FormatException.
            int length = hex.Length / 2;
            var bytes = new byte[length];

            for (int i = 0; i < length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }

            return bytes;
        }
    }
}
