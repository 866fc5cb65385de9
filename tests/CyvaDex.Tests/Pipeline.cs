using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Aspose.Words;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.RootBlockNodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.RtfConverters;
using Ixtevo.Objectif.Components.DocumentComposerComponent.IxtevoRtf;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CyvaDex.Tests
{
    /// <summary>
    /// Joins the classes as AdfConverter does, behind its licence check, which the stand-in refuses.
    /// </summary>
    internal static class Pipeline
    {
        public static JObject ToAdf(string rtf, out DocumentConverter documentConverter)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(rtf)))
            {
                // The converter is handed out so callers can inspect it after the conversion.
                documentConverter = new DocumentConverter(new Document(stream), "KEY", "Description");
                return JObject.FromObject(documentConverter.Convert());
            }
        }

        /// <summary>
        /// The node types of a tree with their text, as "doc(paragraph(text 'a'))".
        /// </summary>
        public static string Outline(JToken node)
        {
            if (node.Type == JTokenType.Null)
                return "null";
            string text = node["text"] != null ? $" '{node["text"]}'" : "";
            // Absent or empty content adds nothing, so a leaf prints as its type and text only.
            string content = node["content"] is JArray children && children.Count > 0 ? $"({string.Join(", ", children.Select(Outline))})" : "";
            return node["type"] + text + content;
        }

        public static Document ToDocument(string json, Dictionary<string, byte[]> imagesByMediaId = null, string fontFamily = null, double fontSize = 0)
        {
            var adfDoc = (AdfDoc)JsonConvert.DeserializeObject<object>(json, new AdfJsonConverter());
            // A null image map becomes an empty one, so every media id is then missing.
            Document document = new AdfConverterFactory(adfDoc, imagesByMediaId ?? new Dictionary<string, byte[]>()).ConvertAdfDocument();
            RtfConverter.InitDefaultFonts(document, fontFamily, fontSize);
            return document;
        }

        /// <summary>
        /// Saves the document as AdfConverter does, and reads the rich text back.
        /// </summary>
        public static string Rtf(Document document)
        {
            using (var stream = new MemoryStream())
            {
                document.Save(stream, SaveFormat.Rtf);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// A doc of the given block nodes, written as JSON.
        /// </summary>
        public static Document Blocks(params string[] blocks)
        {
            return ToDocument($"{{\"type\":\"doc\",\"content\":[{string.Join(",", blocks)}]}}");
        }

        public static string Paragraph(params string[] inlines)
        {
            return $"{{\"type\":\"paragraph\",\"content\":[{string.Join(",", inlines)}]}}";
        }

        public static string Text(string text, string marks = "")
        {
            // Text and marks go into the JSON unescaped, so a backslash in the text is read as a
            // JSON escape: the C# "x\\ny" becomes a newline, and a quote would break the JSON.
            return $"{{\"type\":\"text\",\"text\":\"{text}\",\"marks\":[{marks}]}}";
        }

        public static IEnumerable<Node> Descendants(CompositeNode node)
        {
            // Each child comes before its own descendants, which gives depth-first document order.
            return node.ChildNodes.SelectMany(child => new[] { child }.Concat(child is CompositeNode composite ? Descendants(composite) : Enumerable.Empty<Node>()));
        }

        public static List<T> All<T>(CompositeNode node)
        {
            return Descendants(node).OfType<T>().ToList();
        }

        /// <summary>
        /// A PNG header of the given size in pixels, which is all the image reading needs.
        /// </summary>
        public static byte[] Png(int width, int height)
        {
            var bytes = new List<byte> { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13 };
            bytes.AddRange(Encoding.ASCII.GetBytes("IHDR"));
            // Width and height each become four bytes, most significant first: 400 gives 0, 0, 1,
            // 144.
            bytes.AddRange(new[] { width, height }.SelectMany(value => new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value }));
            bytes.AddRange(new byte[] { 8, 6, 0, 0, 0, 0, 0, 0, 0 });
            return bytes.ToArray();
        }
    }
}
