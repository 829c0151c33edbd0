/*
 * Turns a Base64 token into verified user details: the bytes are inflated into UTF-8 XML, the
 * single XML signature is checked against the RSA key from the certificate that the farm
 * repository returns, and the claims are read out. AuthorizeToken drives the pipeline.
 * VerifyXMLSignature then checks the signature value, checks that every claim lies in signed
 * content, and checks expiry, in that order. Any check that fails throws TokenValidationException.
 * Malformed input can also surface as format or XML exceptions from the parsing calls.
 */
using CostInsights.Domain.DTOs;
using CostInsights.Domain.Exceptions;
using CostInsights.Infrastructure.Interfaces;
using Microsoft.Extensions.Logging;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;

namespace CostInsights.Infrastructure.Validation
{
    public class TokenAuthorization : ITokenAuthorization
    {
        /// <summary>
        /// Only used to fetch the PEM or DER certificate text that holds the verifying public key,
        /// once per AuthorizeToken call.
        /// </summary>
        private IFarmRepository _farmRepository;
        private readonly ILogger<TokenAuthorization> _logger;

        public TokenAuthorization(IFarmRepository farmRepository, ILogger<TokenAuthorization> logger)
        {
            _farmRepository = farmRepository;
            _logger = logger;
        }

        /// <summary>
        /// Authorize the Base64 token as valid
        /// </summary>
        /// <param name="base64Token">The compressed, signed token</param>
        /// <returns></returns>
        public async Task<UserDetailsDto> AuthorizeToken(string base64Token)
        {
            _logger.LogTrace("Validating Token...");
            _logger.LogTrace("Token not null: {token}", (!string.IsNullOrEmpty(base64Token)).ToString());

            _logger.LogTrace("Converting token from base 64 string to byte array.");

            // DeflateStream reads raw deflate data, so the first two bytes are skipped. Input
            // shorter than two bytes gives a negative array length and throws.
            byte[] bytes = System.Convert.FromBase64String(base64Token);
            byte[] compressedToken = new byte[bytes.Length - 2];
            System.Array.Copy(bytes, 2, compressedToken, 0, compressedToken.Length);

            string decompressedRSASignedXml = "";
            using (var memoryStream = new MemoryStream(compressedToken))
            using (var deflatedStream = new DeflateStream(memoryStream, CompressionMode.Decompress))
            using (var streamReader = new StreamReader(deflatedStream, Encoding.UTF8))
            {
                _logger.LogTrace("Converting token to readable string.");
                decompressedRSASignedXml = streamReader.ReadToEnd();
            }

            XmlDocument xml = new XmlDocument { PreserveWhitespace = true }; // Need to preserve whitespace so we get a valid hash
            _logger.LogTrace("Converting string to XML Document.");
            xml.LoadXml(decompressedRSASignedXml);

            X509Certificate2 publicCertificate;
            try
            {
                // Failures from the repository call or the certificate parse are rewrapped, so
                // callers see only TokenValidationException, carrying the inner message.
                string publicKey = await _farmRepository.GetPublicKey();
                publicCertificate = X509CertificateLoader.LoadCertificate(Encoding.ASCII.GetBytes(publicKey));
            }
            catch (Exception e)
            {
                throw new TokenValidationException("The verification of token has failed. An error has occurred when loading the public key. Error: " + e.Message);
            }

            _logger.LogTrace("Retrieving RSA Public Key.");
            RSA rsa = publicCertificate.GetRSAPublicKey();

            VerifyXMLSignature(xml, rsa);

            _logger.LogTrace("Token validation successful!");

            return ObtainUserDetails(xml);
        }

        /// <summary>
        /// Verification order matters: the cryptographic check runs first, so the claim-coverage
        /// and expiry checks only ever read XML whose signature already holds.
        /// </summary>
        public void VerifyXMLSignature(XmlDocument xml, RSA key)
        {
            _logger.LogTrace("Verifying XML signature.");
            SignedXml sigXml = new SignedXml(xml);
            XmlNodeList nodeList = xml.GetElementsByTagName("Signature");

            // Exactly one Signature element is accepted; zero or two or more both reject the
            // token.
            if (nodeList.Count <= 0)
            {
                throw new TokenValidationException("The verification of token has failed. No signature was found in the token's XML.");
            }

            if (nodeList.Count >= 2)
            {
                throw new TokenValidationException("The verification of token has failed. There were multiple signatures found in the token's XML.");
            }

            _logger.LogTrace("Loading the first Signature node to the signed XML.");
            XmlElement signatureElement = (XmlElement)nodeList[0];

            // Need to remove the KeyInfo section as its not a part of the signed xml element
            var keyInfoNodeList = signatureElement.GetElementsByTagName("KeyInfo");
            // GetElementsByTagName returns a live list that shrinks as nodes are removed, so it is
            // walked from the end to reach every KeyInfo.
            for (int i = keyInfoNodeList.Count - 1; i >= 0; i--)
            {
                XmlNode node = keyInfoNodeList[i];
                node.ParentNode?.RemoveChild(node);
            }

            sigXml.LoadXml(signatureElement);

            _logger.LogTrace("Checking the signature using the RSA key.");
            // CheckSignature recomputes each reference digest and validates SignatureValue with
            // the supplied key; it returns false rather than throwing on a mismatch.
            if (!sigXml.CheckSignature(key))
            {
                throw new TokenValidationException("The verification of the public key with the signed XML token has failed.");
            }

            VerifyClaimsAreSigned(xml, sigXml, signatureElement);

            VerifyTimeOfSignature(xml);

            _logger.LogTrace("XML Signature is valid!");
        }

        private static void VerifyClaimsAreSigned(XmlDocument xml, SignedXml sigXml, XmlElement signatureElement)
        {
            // Collects the nodes each reference actually covers. An empty URI or "#xpointer(/)"
            // covers the whole document, and "#id" covers the element GetIdElement resolves. Null
            // or other URIs add nothing.
            var signedRoots = new List<XmlNode>();
            foreach (Reference reference in sigXml.SignedInfo.References)
            {
                string uri = reference.Uri;
                if (uri == null)
                {
                    continue;
                }

                if (uri.Length == 0 || uri == "#xpointer(/)")
                {
                    if (xml.DocumentElement != null)
                    {
                        signedRoots.Add(xml.DocumentElement);
                    }
                }
                else if (uri[0] == '#')
                {
                    XmlElement signedElement = sigXml.GetIdElement(xml, uri.Substring(1));
                    if (signedElement != null)
                    {
                        signedRoots.Add(signedElement);
                    }
                }
            }

            // Each claim may appear at most once. If present, it must sit under a signed root.
            // Absent claims pass here but fail later in VerifyTimeOfSignature or RetrieveFromXML.
            foreach (string claimName in new[] { "ExpiryTime", "SiteID", "Username", "FarmGUID" })
            {
                XmlNodeList claimNodes = xml.GetElementsByTagName(claimName);
                if (claimNodes.Count > 1)
                {
                    throw new TokenValidationException("The verification of token has failed. Multiple " + claimName + " elements were found in the token's XML.");
                }

                if (claimNodes.Count == 1 && !IsWithinSignedContent(claimNodes[0], signedRoots, signatureElement))
                {
                    throw new TokenValidationException("The verification of token has failed. The " + claimName + " element is not covered by the signature.");
                }
            }
        }

        private static bool IsWithinSignedContent(XmlNode node, List<XmlNode> signedRoots, XmlElement signatureElement)
        {
            bool insideSignature = false;
            // Walks from the node up to the document. Once the Signature element is passed, later
            // ancestors no longer count. For example, a Username placed inside Signature under a
            // whole-document reference meets Signature first, then the root, and returns false.
            for (XmlNode current = node; current != null; current = current.ParentNode)
            {
                if (current == signatureElement)
                {
                    insideSignature = true;
                }

                if (!insideSignature && signedRoots.Contains(current))
                {
                    return true;
                }
            }

            return false;
        }

        public void VerifyTimeOfSignature(XmlDocument xml)
        {
            _logger.LogTrace("Verifying time of signature.");
            var expiryTimeNode = xml?.GetElementsByTagName("ExpiryTime")[0];

            if (expiryTimeNode == null)
            {
                throw new TokenValidationException("The verification of token has failed. No expiry time was found in the token's XML.");
            }

            // The value is read as Unix seconds. Non-numeric text throws FormatException, and
            // out-of-range text throws OverflowException, not TokenValidationException.
            long tokenExpiryTime = long.Parse(expiryTimeNode.InnerText);

            // The comparison is strict: with an expiry of 1000, a current time of 1000 passes and
            // 1001 fails.
            if (DateTimeOffset.UtcNow.ToUnixTimeSeconds() > tokenExpiryTime)
            {
                throw new TokenValidationException("The verification of token has failed. The token provided has expired.");
            }

            _logger.LogTrace("Time of signature is valid!");
        }

        /// <summary>
        /// SiteID must parse as an int and FarmGUID as a Guid, or a FormatException escapes. Called
        /// on its own, it performs no signature checks.
        /// </summary>
        public static UserDetailsDto ObtainUserDetails(XmlDocument xml)
        {
            return new UserDetailsDto()
            {
                SiteId = int.Parse(RetrieveFromXML(xml, "SiteID")),
                Username = RetrieveFromXML(xml, "Username").ToString(),
                FarmGUID = new Guid(RetrieveFromXML(xml, "FarmGUID"))
            };
        }

        private static string RetrieveFromXML(XmlDocument xml, string elementName)
        {
            // The XmlNodeList indexer yields null for an empty list, so a missing element reaches
            // the throw below. With duplicates, the first match wins.
            var xmlNode = xml?.GetElementsByTagName(elementName)[0];

            if (xmlNode != null)
            {
                return xmlNode.InnerText;
            }

            throw new TokenValidationException("Failed to retrieve the " + elementName + " from token");
        }
    }
}
