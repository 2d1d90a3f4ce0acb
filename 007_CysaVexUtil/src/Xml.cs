using System.Xml;
using System.Security.Cryptography.Xml;
using System.IO;
using System.Text;

namespace CysaVex.Util
{
    /// <summary>
    /// Clase con herramientas de comprobación sobre xml
    /// </summary>
    public class Xml
    {
        /// <summary>
        /// Obtiene un documento xml en formato canónico
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static byte[] FormatoCanonico(XmlDocument xml)
        {
            // The default constructor gives exclusive canonicalization without comments.
            XmlDsigExcC14NTransform transform = new XmlDsigExcC14NTransform();

            // This changes the setting on the caller's document itself.
            xml.PreserveWhitespace = false;

            using (Stream ms = new MemoryStream(Encoding.UTF8.GetBytes(xml.OuterXml)))
            {
                // LoadInput reads the stream at once, so the stream can be disposed before
                // GetOutput.
                transform.LoadInput(ms);
            }

            MemoryStream nodeStream = (MemoryStream)transform.GetOutput();

            byte[] canonicalXml = nodeStream.ToArray();
            return canonicalXml;
        }

        /// <summary>
        /// Obtiene un documento xml en formato indentado
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public static string FormatoIndentado(XmlDocument document)
        {
            // If an XmlException occurs while writing, the method returns this empty string.
            string resultadoXml = "";

            //Formateo XML usando Writer
            MemoryStream memoryStream = new MemoryStream();
            // The writer emits a UTF-16 byte order mark, which the StreamReader below uses to
            // decode the text.
            XmlTextWriter xmlWriter = new XmlTextWriter(memoryStream, Encoding.Unicode);

            try
            {
                xmlWriter.Formatting = Formatting.Indented;
                document.WriteContentTo(xmlWriter);
                xmlWriter.Flush();
                memoryStream.Flush();

                // Have to rewind the MemoryStream in order to read its contents.
                memoryStream.Position = 0;

                // Read MemoryStream contents into a StreamReader.
                StreamReader sReader = new StreamReader(memoryStream);

                // Extract the text from the StreamReader.
                resultadoXml = sReader.ReadToEnd();

            }
            catch (XmlException)
            {
            }

            memoryStream.Close();
            xmlWriter.Close();

            return resultadoXml;
        }

    }



}
