/*
 * These tests drive RTF strings through the shared ToAdf pipeline and check the resulting ADF
 * JSON, mostly through the compact Outline string and sometimes through individual marks and
 * attrs. They cover paragraphs across sections, character marks, fields, lists, tables and images.
 * The last two tests also read the warnings and media infos that the DocumentConverter handed back
 * by ToAdf collected during the conversion.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.RtfConverters;
using Newtonsoft.Json.Linq;
using Xunit;
using static CyvaDex.Tests.Pipeline;

namespace CyvaDex.Tests
{
    public class RtfToAdfTests
    {
        /// <summary>
        /// Shared list definitions: \ls1 refers to list 7, whose two levels use \levelnfc23
        /// (bullet). \ls2 refers to list 8, whose single level uses \levelnfc0 (decimal numbering).
        /// </summary>
        private const string Lists = "{\\*\\listtable{\\list{\\listlevel\\levelnfc23}{\\listlevel\\levelnfc23}\\listid7}{\\list{\\listlevel\\levelnfc0}\\listid8}}" +
            "{\\listoverridetable{\\listoverride\\listid7\\listoverridecount0\\ls1}{\\listoverride\\listid8\\listoverridecount0\\ls2}}";

        [Fact]
        public void ParagraphsOfAllSectionsMergeKeepingBlankLines()
        {
            JObject adf = ToAdf("{\\rtf1\\ansi{\\fonttbl{\\f0 Arial;}}\\pard A\\par\\par B\\sect\\sectd caf\\'e9\\~\\uc2\\u8364\\'80\\'80!\\par}", out _);

            Assert.Equal("doc(paragraph(text 'A'), paragraph, paragraph(text 'B'), paragraph(text 'caf\u00e9\u00a0\u20ac!'))", Outline(adf));
        }

        [Fact]
        public void CharacterFormattingBecomesMarksButBlackDoesNot()
        {
            JObject adf = ToAdf("{\\rtf1{\\colortbl;\\red0\\green0\\blue0;\\red255\\green128\\blue0;}{\\b\\i\\strike\\uld\\cf2 all}{\\b\\cf1 black}\\b0 plain\\par}", out _);

            JToken[] texts = adf["content"][0]["content"].ToArray();
            Assert.Equal(new[] { "em", "strike", "strong", "underline", "textColor" }, texts[0]["marks"].Select(mark => (string)mark["type"]));
            // The first color table entry is empty, so \cf2 picks 255,128,0, which gives #FF8000.
            Assert.Equal("#FF8000", (string)texts[0]["marks"][4]["attrs"]["color"]);
            Assert.Equal(new[] { "strong" }, texts[1]["marks"].Select(mark => (string)mark["type"]));
            // The \b0 switches bold off, and the closed groups have restored the default color, so
            // "plain" has no marks.
            Assert.Equal(("plain", 0), ((string)texts[2]["text"], texts[2]["marks"].Count()));
        }

        [Fact]
        public void HyperlinkFieldBecomesTextWithLinkMark()
        {
            JObject adf = ToAdf("{\\rtf1 See {\\field{\\*\\fldinst{ HYPERLINK \"https://x.org/a\" }}{\\fldrslt{\\ul docs}}}.\\par}", out _);

            // Index 1 is the field's display text, which sits between "See " and ".".
            JToken link = adf["content"][0]["content"][1];
            Assert.Equal("paragraph(text 'See ', text 'docs', text '.')", Outline(adf["content"][0]));
            Assert.Equal(new[] { "underline", "link" }, link["marks"].Select(mark => (string)mark["type"]));
            Assert.Equal("https://x.org/a", (string)link["marks"][1]["attrs"]["href"]);

            // Other fields keep their displayed result, also when it runs on into later paragraphs.
            adf = ToAdf("{\\rtf1 p{\\field{\\*\\fldinst{ PAGE }}{\\fldrslt 3}}\\par{\\field{\\*\\fldinst{ TOC }}{\\fldrslt Intro\\par Usage}}\\par}", out _);
            // The PAGE result becomes its own text node. The \par inside the TOC result splits it
            // into two paragraphs, and the outer \par closes "Usage".
            Assert.Equal("doc(paragraph(text 'p', text '3'), paragraph(text 'Intro'), paragraph(text 'Usage'))", Outline(adf));
        }

        [Fact]
        public void ListParagraphsNestByLevel()
        {
            JObject adf = ToAdf("{\\rtf1" + Lists + "\\pard\\ls1\\ilvl0 A\\par\\pard\\ls1\\ilvl1 B\\par\\pard\\ls1\\ilvl1 C\\par\\pard\\ls1\\ilvl0 D\\par\\pard E\\par\\pard\\ls2\\ilvl0 F\\par}", out _);

            // An \ilvl1 item nests inside the preceding level-0 item. Paragraph E has no \ls, so
            // it ends the bullet list, and \ls2 then starts an ordered list.
            Assert.Equal("doc(bulletList(listItem(paragraph(text 'A'), bulletList(listItem(paragraph(text 'B')), listItem(paragraph(text 'C')))), listItem(paragraph(text 'D'))), " +
                "paragraph(text 'E'), orderedList(listItem(paragraph(text 'F'))))", Outline(adf));

            // A list that starts at a nested level keeps that item as a list of its own.
            adf = ToAdf("{\\rtf1" + Lists + "\\pard\\ls1\\ilvl1 nested\\par\\pard\\ls1\\ilvl0 top\\par}", out _);
            // The expected outline has no empty parent item above "nested"; the later level-0 item
            // starts a second, separate bullet list.
            Assert.Equal("doc(bulletList(listItem(paragraph(text 'nested'))), bulletList(listItem(paragraph(text 'top'))))", Outline(adf));
        }

        [Fact]
        public void TablesHoldParagraphsAndListsAndWarnOnceForNestedTables()
        {
            // One nested table at \itap2 with its \nonesttables fallback. Its text is expected to
            // vanish, leaving each host cell with an empty paragraph.
            string nested = "\\pard\\intbl\\itap2 inner\\nestcell{\\*\\nesttableprops\\trowd\\cellx500\\nestrow}{\\nonesttables\\par}";
            JObject adf = ToAdf("{\\rtf1" + Lists + "\\trowd\\cellx1000\\cellx2000\\pard\\intbl A\\par B\\cell\\pard\\intbl\\ls1\\ilvl0 item\\cell\\row" +
                "\\trowd\\cellx1000\\cellx2000" + nested + "\\pard\\intbl\\cell" + nested + "\\pard\\intbl\\cell\\row\\pard after\\par}", out DocumentConverter documentConverter);

            Assert.Equal("doc(table(tableRow(tableCell(paragraph(text 'A'), paragraph(text 'B')), tableCell(bulletList(listItem(paragraph(text 'item'))))), " +
                "tableRow(tableCell(paragraph), tableCell(paragraph))), paragraph(text 'after'))", Outline(adf));
            // The nested table appears twice, yet exactly one warning is expected.
            Assert.Equal(new[] { "_MESSAGE_|Synchronization_Warning_Rtf_TableInTable|Description" }, documentConverter.GetWarnings());
        }

        [Fact]
        public void ImagesBecomeMediaWithOneInfoPerDistinctImage()
        {
            byte[] first = Png(40, 20), second = Png(8, 8);
            string Picture(byte[] png) => "{\\*\\shppict{\\pict{\\*\\picprop{\\sp{\\sn wzName}{\\sv x}}}\\picscalex50\\picscaley100\\picwgoal1200\\pichgoal600\\pngblip\n" +
                Convert.ToHexString(png) + "}}{\\nonshppict{\\pict\\wmetafile8 0100}}";
            // The first image is embedded twice. In each picture the \nonshppict fallback must not
            // add media, so three mediaSingle nodes result.
            JObject adf = ToAdf("{\\rtf1 Look" + Picture(first) + Picture(second) + "\\par" + Picture(first) + "\\par}", out DocumentConverter documentConverter);

            Assert.Equal("doc(paragraph(text 'Look'), mediaSingle(media), mediaSingle(media), paragraph, mediaSingle(media))", Outline(adf));
            // The size follows the picture goals rather than pixels: 1200 twips at 50% scale is
            // 600 twips, or 30 points at 20 twips per point. 600 twips at 100% scale is also 30.
            Assert.Equal((30, 30, "external"), ((int)adf["content"][1]["content"][0]["attrs"]["width"], (int)adf["content"][1]["content"][0]["attrs"]["height"], (string)adf["content"][1]["content"][0]["attrs"]["type"]));
            var infos = documentConverter.GetAdfMediaInfos();
            // The repeated first image yields no second info, so infos hold only the two distinct
            // PNG byte arrays, in order of first appearance.
            Assert.Equal(new[] { first, second }, infos.Select(info => info.Content));
            // The file name embeds the uppercase hex SHA-1 of the image bytes.
            Assert.Equal("EmbeddedImage_" + Convert.ToHexString(SHA1.HashData(first)) + ".png", infos[0].FileName);
            Assert.Equal("KEY", infos[0].SourceKey);
        }
    }
}
