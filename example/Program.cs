/*
 * Runs one of two conversions from the command line: to-adf reads RTF into a Document and prints
 * the converted ADF as indented JSON, with image names and warnings on standard error; to-rtf
 * rebuilds a Document from ADF JSON and image files and writes it as RTF to standard output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aspose.Words;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.RootBlockNodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.RtfConverters;
using Ixtevo.Objectif.Components.DocumentComposerComponent.IxtevoRtf;
using Newtonsoft.Json;

// AdfConverter is not called: its static constructor sets the Aspose.Words licence, which is
// refused here, so this joins the same classes that AdfConverter joins, behind that check.
if (args.Length >= 2 && args[0] == "to-adf")
{
    using Stream rtf = File.OpenRead(args[1]);
    var documentConverter = new DocumentConverter(new Document(rtf), args.ElementAtOrDefault(2), args.ElementAtOrDefault(3));
    Console.WriteLine(JsonConvert.SerializeObject(documentConverter.Convert(), Formatting.Indented));
    documentConverter.GetAdfMediaInfos().ForEach(info => Console.Error.WriteLine($"image: {info.FileName}"));
    documentConverter.GetWarnings().ForEach(warning => Console.Error.WriteLine($"warning: {warning}"));
}
else if (args.Length >= 2 && args[0] == "to-rtf")
{
    // JSON that does not deserialize to an AdfDoc ends the run with exit code 0 and no output.
    if (!(JsonConvert.DeserializeObject<object>(File.ReadAllText(args[1]), new AdfJsonConverter()) is AdfDoc adfDoc)) return 0;
    // Image files start at the fifth argument, so font family and size must come first; each image
    // is keyed by its file name without extension, so media/abc.png becomes abc, and two files
    // with the same name make ToDictionary throw.
    Dictionary<string, byte[]> imagesByMediaId = args.Skip(4).ToDictionary(Path.GetFileNameWithoutExtension, File.ReadAllBytes);
    Document document = new AdfConverterFactory(adfDoc, imagesByMediaId).ConvertAdfDocument();
    // The size is parsed with the invariant culture, so 10.5 works in any locale; a missing size
    // gives 0 and a missing family gives null, and both leave the default font as it is.
    RtfConverter.InitDefaultFonts(document, args.ElementAtOrDefault(2), args.Length > 3 ? double.Parse(args[3], System.Globalization.CultureInfo.InvariantCulture) : 0);
    using Stream output = Console.OpenStandardOutput();
    document.Save(output, SaveFormat.Rtf);
}
else
{
    Console.Error.WriteLine("usage: to-adf <file.rtf> [sourceKey] [propertyName]");
    Console.Error.WriteLine("       to-rtf <file.json> [fontFamily [fontSize [imageFile...]]]");
    return 1;
}
return 0;
