/*
 * Contracts for the serialize library: ISerializable objects load or save themselves to XML or
 * JSON nodes, ISubTypeResolver picks a concrete ISerializable from identifiers pulled by an
 * IIdentifierExtractor, IXMLService reads and writes typed values under named nodes, and
 * ISerializeExceptionFactory supplies the exceptions they throw.
 */
namespace RASSerializeLib.Interfaces
{
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Xml;

    public interface IIdentifierExtractor
    {
        Dictionary<Type, uint> GetIdentifiers(ISubTypeResolver subTypeResolver);
        object data { get; set; }
    }

    public interface ISerializable
    {
        /// <summary>
        /// bLoad true reads the object's state from parentNode and false writes it there; the node
        /// is passed by ref so an implementation may replace it.
        /// </summary>
        void Serialize(bool bLoad, ref XmlNode parentNode);
        void Serialize(bool bLoad, ref JToken parentNode);
    }

    public interface ISerializeExceptionFactory
    {
        Exception GetSerializationException(string name);
        Exception GetSerializationKeyWasNotFoundException(string name);
        Exception GetInternalParameterFailureException();
        Exception GetParamsCannotBeNullException();
        Exception GetNoIdentifiersFoundInXmlException();
    }

    public interface ISubTypeResolver
    {
        Dictionary<Type, string> identifiers { get; set; }

        ISerializable GetSubType(IIdentifierExtractor identifierExtractor);

        Dictionary<Type, string> GetXMLIdentifiers();
        Dictionary<Type, string> GetJsonIdentifiers();
    }

    public interface IXMLService
    {
        object GetXMLItem(XmlNode parentNode, Type itemType, string XMLName, bool bDelNode);
        void SetXMLItem(XmlNode parentNode, Type itemType, string XMLName, object item);
        XmlNode GetNode(string XMLName, ref XmlNode parentNode);
        XmlNode CreateNode(string XMLName, ref XmlNode parentNode, bool removeIfExist = false);
    }
}
