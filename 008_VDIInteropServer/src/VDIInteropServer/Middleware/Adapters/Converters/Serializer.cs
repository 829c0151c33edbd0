/*
 * Base class that writes a subclass's values as XML under a RootXML element. Each value is tagged
 * with a dt type attribute in the urn:schemas-microsoft-com:datatypes namespace. Serialize opens
 * the writer and the root, calls SerializeBody, then closes everything and returns the text. The
 * protected helpers therefore work only while SerializeBody runs.
 */
using System.Text;
using System.Xml;

namespace VDIInteropServer.Middleware.Adapters.Converters;

internal abstract class Serializer : ISerializer
{
    private static readonly string m_Schema = "urn:schemas-microsoft-com:datatypes";
    /// <summary>
    /// Both the builder and the writer are replaced at the start of every Serialize call.
    /// </summary>
    private StringBuilder m_StringBuilder;
    private XmlWriter m_XmlWriter;

    string ISerializer.Serialize()
    {
        StartSerialization();
        SerializeBody();
        var serializedString = StopSerialization();
        return serializedString;
    }

    protected abstract void SerializeBody();

    protected void BeginElement(string element)
    {
        m_XmlWriter.WriteStartElement(element);
    }

    protected void EndElement()
    {
        m_XmlWriter.WriteEndElement();
    }

    protected void SaveValue(string key, bool value)
    {
        // Booleans are written as 1 or 0 with type ui4.
        SerializeValue(key, (value ? 1 : 0).ToString(), "ui4");
    }

    protected void SaveValue(string key, int value)
    {
        SerializeValue(key, value.ToString(), "i4");
    }

    protected void SaveValue(string key, long value)
    {
        // A long that fits in 32 bits is tagged i4, and any other value is tagged i8; for example,
        // 5000000000 becomes i8.
        SerializeValue(key, value.ToString(), value is >= int.MinValue and <= int.MaxValue ? "i4" : "i8");
    }

    protected void SaveValue(string key, string value)
    {
        SerializeValue(key, value, "string");
    }

    private void SerializeValue(string key, string value, string dt)
    {
        m_XmlWriter.WriteStartElement(key);
        // The root declares the dt prefix for this namespace, so the output reads like <Name
        // dt:dt="string">x</Name>.
        m_XmlWriter.WriteAttributeString("dt", m_Schema, dt);
        m_XmlWriter.WriteString(value);
        m_XmlWriter.WriteEndElement();
    }

    private void StartSerialization()
    {
        m_StringBuilder = new StringBuilder();
        // The XML declaration is omitted, so the output begins directly with the RootXML element.
        XmlWriterSettings settings = new()
        {
            OmitXmlDeclaration = true
        };
        m_XmlWriter = XmlWriter.Create(m_StringBuilder, settings);
        m_XmlWriter.WriteStartDocument();
        m_XmlWriter.WriteStartElement("RootXML");
        m_XmlWriter.WriteAttributeString("xmlns", "dt", null, m_Schema);
    }

    private string StopSerialization()
    {
        m_XmlWriter.WriteEndElement();
        m_XmlWriter.WriteEndDocument();
        m_XmlWriter.Close();
        var serializedString = m_StringBuilder.ToString();
        return serializedString;
    }
}
