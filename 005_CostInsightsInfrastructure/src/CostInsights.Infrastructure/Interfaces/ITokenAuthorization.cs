/*
 * Turns a base64 token into user details; also checks an XML document's signature against an RSA
 * key, and the signature's time.
 */
using CostInsights.Domain.DTOs;
using System.Security.Cryptography;
using System.Xml;

namespace CostInsights.Infrastructure.Interfaces
{
    public interface ITokenAuthorization
    {
        Task<UserDetailsDto> AuthorizeToken(string base64Token);
        void VerifyXMLSignature(XmlDocument xml, RSA key);
        void VerifyTimeOfSignature(XmlDocument xml);
    }
}
