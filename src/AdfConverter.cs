/*
 * Converts between RTF text and ADF documents through Aspose.Words. RtfToAdf loads the RTF into a
 * Word document and walks it with DocumentConverter. It returns the ADF tree along with the media
 * and warning lists gathered during that walk. AdfToRtf parses ADF JSON with AdfJsonConverter,
 * builds a Word document through AdfConverterFactory, applies default fonts and saves it as RTF.
 * Text moves in and out through in-memory streams.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.RootBlockNodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.RtfConverters;
using Ixtevo.Objectif.Components.DocumentComposerComponent.IxtevoRtf;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using Document = Aspose.Words.Document;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex
{
    public static class AdfConverter
    {
        /// <summary>
        /// Runs once, before the first member of the class is used, so the license is set before
        /// any conversion.
        /// </summary>
        static AdfConverter()
        {
            LicenseLoader.EnsureLicenseIsLoaded();
        }

        public static AdfDoc RtfToAdf(string rtf, string sourceKey, string propertyName, out List<AdfMediaInfo> adfMediaInfos, out List<string> synchronizationMessages)
        {
            using (Stream rtfStream = CreateStreamFromString(rtf))
            {
                var documentConverter = new DocumentConverter(new Document(rtfStream), sourceKey, propertyName);
                AdfDoc adfDoc = documentConverter.Convert();

                // These lists are read after Convert, because Convert drives the converters that
                // collect them.
                adfMediaInfos = documentConverter.GetAdfMediaInfos();
                synchronizationMessages = documentConverter.GetWarnings();

                return adfDoc;
            }
        }

        public static string AdfToRtf(string adf, Dictionary<string, byte[]> imagesByMediaId, string defaultFontFamily, double? defaultFontSize)
        {
            if (adf == null)
            {
                return string.Empty;
            }
            var adfJsonConverter = new AdfJsonConverter();
            var jsonObject = JsonConvert.DeserializeObject<object>(adf, adfJsonConverter);
            // A root of any other node type, such as "paragraph", yields empty text instead of a
            // partial document.
            if (!(jsonObject is AdfDoc adfDoc))
            {
                return string.Empty;
            }
            var adfConverterFactory = new AdfConverterFactory(adfDoc, imagesByMediaId);
            var wordDoc = adfConverterFactory.ConvertAdfDocument();

            // A null font size reaches InitDefaultFonts as 0.
            RtfConverter.InitDefaultFonts(wordDoc, defaultFontFamily, defaultFontSize.GetValueOrDefault());
            using (var exportstream = CreateStreamFromString(string.Empty))
            {
                wordDoc.Save(exportstream, Aspose.Words.SaveFormat.Rtf);

                return ReadExportStream(exportstream);
            }
        }

        private static string ReadExportStream(Stream exportstream)
        {
            exportstream.Flush();
            // Save leaves the position at the end of the RTF, so the stream is rewound before
            // reading.
            exportstream.Position = 0;
            StreamReader reader = new StreamReader(exportstream);
            return reader.ReadToEnd();
        }

        private static Stream CreateStreamFromString(String s)
        {
            // The string is written with StreamWriter's default UTF-8 encoding, and the stream is
            // rewound so a reader starts at the first byte. An empty string gives an empty stream.
            var stream = new MemoryStream();
            var writer = new StreamWriter(stream);
            writer.Write(s);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }
    }
}
