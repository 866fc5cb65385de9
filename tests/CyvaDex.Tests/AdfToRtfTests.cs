/*
 * Runs sample ADF JSON through the Pipeline helpers, which turn it into typed nodes, build an
 * Aspose.Words Document from them and save that as RTF. Most tests then check both the node tree
 * (runs, fonts, lists, tables, shapes) and the RTF text. The JSON is built with Blocks, Paragraph
 * and Text, and nodes are read back with All in document order, so every assertion that indexes
 * runs relies on that order. The RTF assertions match the exact output of the RtfWriter in the
 * stubs, so the font, colour and list numbers in them follow from the order in which runs and
 * lists first appear. Only the first test calls the AdfConverter entry point itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Aspose.Words;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;
using Aspose.Words.Tables;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Marks;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.InlineNodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.RootBlockNodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes;
using Newtonsoft.Json;
using Xunit;
using static CyvaDex.Tests.Pipeline;

namespace CyvaDex.Tests
{
    public class AdfToRtfTests
    {
        [Fact]
        public void LicenceCheckStopsTheEntryPoint()
        {
            // The entry point throws TypeInitializationException, so a type's static
            // initialisation fails before any conversion happens; the other tests therefore go
            // through Pipeline.
            Assert.Throws<TypeInitializationException>(() => AdfConverter.AdfToRtf("{'type':'doc'}", new Dictionary<string, byte[]>(), "", null));
        }

        [Fact]
        public void JsonGivesTypedNodesAndMarksAndDropsUnknownTypes()
        {
            // 'fancy' and 'glow' are unknown types, and the asserts show both dropped while the
            // known marks keep their order, so the link lands at index 1 and the count is two.
            var adfDoc = (AdfDoc)JsonConvert.DeserializeObject<object>(
                "{'type':'doc','content':[{'type':'fancy'},{'type':'paragraph','content':[{'type':'text','text':'a','marks':[{'type':'strong'},{'type':'glow'},{'type':'link','attrs':{'href':'https://x.org'}}]}]}]}",
                new AdfJsonConverter());

            var text = (AdfText)Assert.IsType<AdfParagraph>(Assert.Single(adfDoc.Content)).Content.Single();
            Assert.Equal("a", text.Text);
            Assert.IsType<AdfStrong>(text.Marks[0]);
            Assert.Equal("https://x.org", Assert.IsType<AdfLink>(text.Marks[1]).Attributes.Href);
            Assert.Equal(2, text.Marks.Count);
            // AdfToRtf gives "" for a root that is not a doc.
            Assert.IsNotType<AdfDoc>(JsonConvert.DeserializeObject<object>("{'type':'paragraph'}", new AdfJsonConverter()));
        }

        [Fact]
        public void TextMarksSetTheRunFontAndEndWithTheNode()
        {
            Document document = Blocks(Paragraph(
                Text("b", "{'type':'strong'}"), Text("i", "{'type':'em'}"), Text("s", "{'type':'strike'}"),
                Text("u", "{'type':'underline'}"), Text("c", "{'type':'textColor','attrs':{'color':'#ff8000'}}"),
                Text("m", "{'type':'code'}"), Text("2", "{'type':'subsup','attrs':{'type':'sub'}}"),
                Text("3", "{'type':'subsup','attrs':{'type':'sup'}}"), Text("plain"),
                Text("link", "{'type':'link','attrs':{'href':'https://x.org/a'}}")));

            // ToDictionary keys on the run text, so every Text in this test must be unique; a
            // duplicate would throw.
            Dictionary<string, Aspose.Words.Font> fonts = All<Run>(document).ToDictionary(run => run.Text, run => run.Font);
            Assert.True(fonts["b"].Bold);
            Assert.True(fonts["i"].Italic);
            Assert.True(fonts["s"].StrikeThrough);
            Assert.Equal(Underline.Single, fonts["u"].Underline);
            // The mark's '#ff8000' parses to red 255, green 128, blue 0.
            Assert.Equal(Color.FromArgb(255, 128, 0).ToArgb(), fonts["c"].Color.ToArgb());
            Assert.Equal("Courier New", fonts["m"].Name);
            Assert.True(fonts["2"].Subscript && !fonts["2"].Superscript);
            Assert.True(fonts["3"].Superscript && !fonts["3"].Subscript);
            // An unmarked run keeps a null font name, so it falls back to the default font when
            // written.
            Assert.False(fonts["plain"].Bold || fonts["plain"].Italic || fonts["plain"].Subscript || fonts["plain"].Name != null);
            // A link becomes a field: a start, an instruction run holding the HYPERLINK code, a
            // separator, the run with the link text and an end, hence three field nodes.
            Assert.Equal(" HYPERLINK \"https://x.org/a\" ", All<Run>(document).Single(run => run.Text.Contains("HYPERLINK")).Text);
            Assert.Equal(3, All<Node>(document).Count(node => node is FieldStart || node is FieldSeparator || node is FieldEnd));
            string rtf = Rtf(document);
            // Every run here writes \fs24, twice a 12-point default size; \f1 is Courier New
            // because it is the first run font name after the default at \f0, and \cf1 is the
            // orange, the first colour met.
            Assert.Contains("{\\f0\\fs24\\b b}{\\f0\\fs24\\i i}{\\f0\\fs24\\strike s}{\\f0\\fs24\\ul u}{\\f0\\fs24\\cf1 c}{\\f1\\fs24 m}{\\f0\\fs24\\sub 2}{\\f0\\fs24\\super 3}", rtf);
            Assert.Contains("{\\colortbl;\\red255\\green128\\blue0;", rtf);
            Assert.Contains("{\\f1 Courier New;}", rtf);
            // Both field runs carry the link colour, the second colour in the table, so they write
            // \cf2.
            Assert.Contains("{\\field{\\*\\fldinst{\\f0\\fs24\\cf2  HYPERLINK \"https://x.org/a\" }}{\\fldrslt{\\f0\\fs24\\cf2 link}}}", rtf);
        }

        [Fact]
        public void HeadingsSizeByLevelAndListsNestByLevel()
        {
            Document document = Blocks(
                "{'type':'heading','attrs':{'level':1},'content':[" + Text("Big", "{'type':'strong'}") + "," + Text("Title") + "]}",
                "{'type':'heading','attrs':{'level':3},'content':[" + Text("Small") + "]}",
                "{'type':'bulletList','content':[{'type':'listItem','content':[" + Paragraph(Text("A")) +
                ",{'type':'orderedList','content':[{'type':'listItem','content':[" + Paragraph(Text("A1")) + "]}]}]}," +
                "{'type':'listItem','content':[" + Paragraph(Text("B")) + "]}]}",
                Paragraph(Text("after")));

            Dictionary<string, Run> runs = All<Run>(document).ToDictionary(run => run.Text);
            // Level 1 headings give 24-point runs and level 3 gives 16-point runs; the bold mark
            // on Big does not carry over to Title.
            Assert.Equal(24, runs["Big"].Font.Size);
            Assert.Equal(24, runs["Title"].Font.Size);
            Assert.False(runs["Title"].Font.Bold);
            Assert.Equal(16, runs["Small"].Font.Size);

            Paragraph Of(string text) => (Paragraph)runs[text].ParentNode;
            // The nested ordered list is a list of its own at level 1, while B returns to level 0
            // of the outer bullet list.
            Assert.Equal((NumberStyle.Bullet, 0), (Of("A").ListFormat.ListLevel.NumberStyle, Of("A").ListFormat.ListLevelNumber));
            Assert.Equal((NumberStyle.Arabic, 1), (Of("A1").ListFormat.ListLevel.NumberStyle, Of("A1").ListFormat.ListLevelNumber));
            Assert.Same(Of("A").ListFormat.List, Of("B").ListFormat.List);
            Assert.Equal(0, Of("B").ListFormat.ListLevelNumber);
            Assert.False(Of("after").IsListItem);
            string rtf = Rtf(document);
            // 24 points are written as \fs48.
            Assert.Contains("{\\f0\\fs48\\b Big}", rtf);
            // The indent is 720 twips times the level plus one: level 0 gives \li720 and level 1
            // gives \li1440. The outer list is \ls1 and the nested one \ls2 because lists are
            // numbered in the order their first paragraph appears.
            Assert.Contains("\\ls1\\ilvl0\\fi-360\\li720{\\f0\\fs24 A}", rtf);
            Assert.Contains("\\ls2\\ilvl1\\fi-360\\li1440{\\f0\\fs24 A1}", rtf);
            Assert.Contains("\\listid1}", rtf);
            Assert.Contains("{\\listoverride\\listid2\\listoverridecount0\\ls2}", rtf);
            // A paragraph after the list gets no \ls and no indent.
            Assert.Contains("\\pard\\plain{\\f0\\fs24 after}", rtf);
        }

        [Fact]
        public void TableHasOneCellPerTableCellOrHeader()
        {
            Document document = Blocks("{'type':'table','content':[" +
                "{'type':'tableRow','content':[{'type':'tableHeader','content':[" + Paragraph(Text("H1")) + "]},{'type':'tableHeader','content':[" + Paragraph(Text("H2")) + "]}]}," +
                "{'type':'tableRow','content':[{'type':'tableCell','content':[" + Paragraph(Text("C1")) + "]},{'type':'tableCell','content':[" + Paragraph(Text("C2")) + "]}]}]}");

            // Header cells and plain cells both become Cells, one per ADF cell, in row order.
            Table table = Assert.Single(All<Table>(document));
            Assert.Equal(new[] { new[] { "H1", "H2" }, new[] { "C1", "C2" } },
                table.Rows.Select(row => row.Cells.Select(cell => string.Concat(All<Run>(cell).Select(run => run.Text))).ToArray()).ToArray());
            // Two cells split 9000 twips into \cellx4500 and \cellx9000. The expected text shows
            // the H1 paragraph ended by \par, then an empty paragraph of the same cell carrying
            // \cell.
            Assert.Contains("\\trowd\\trgaph108\\cellx4500\\cellx9000\n\\pard\\plain\\intbl\\itap1{\\f0\\fs24 H1}\\par\n\\pard\\plain\\intbl\\itap1\\cell\n", Rtf(document));
        }

        [Fact]
        public void MediaAreInsertedFromTheSuppliedBytesAtTheWidthRule()
        {
            // Png writes only a header with the pixel size: 40 by 20 and 400 by 100.
            var images = new Dictionary<string, byte[]> { ["small"] = Png(40, 20), ["wide"] = Png(400, 100) };
            string Media(string id, string type = "file") => $"{{'type':'media','attrs':{{'id':'{id}','type':'{type}'}}}}";
            Document document = ToDocument("{'type':'doc','content':[" +
                "{'type':'mediaSingle','attrs':{'width':30},'content':[" + Media("small") + "]}," +
                "{'type':'mediaSingle','attrs':{'width':80},'content':[" + Media("wide") + "]}," +
                "{'type':'mediaSingle','content':[" + Media("small") + "]}," +
                "{'type':'mediaGroup','content':[" + Media("wide") + "," + Media("missing") + "," + Media("small", "link") + "]}]}", images);

            List<Shape> shapes = All<Shape>(document);
            // Every size keeps the image's aspect ratio; without a width, and in the group, it is
            // the pixel size times 0.75 (40 by 20 gives 30 by 15, 400 by 100 gives 300 by 75). The
            // missing id and the media of type link give no shape, which leaves four.
            Assert.Equal(new[] { (120.0, 60.0), (200, 50), (30, 15), (300, 75) }, shapes.Select(shape => (shape.Width, shape.Height)));
            // The shape holds the very array passed in, as Assert.Same checks reference identity.
            Assert.Same(images["wide"], shapes[1].ImageData.ImageBytes);
            Assert.Equal(ImageType.Png, shapes[1].ImageData.ImageType);
            string rtf = Rtf(document);
            // 120 by 60 points times 20 gives \picwgoal2400 and \pichgoal1200, and the bytes
            // follow as lowercase hex.
            Assert.Contains("{\\pict\\pngblip\\picwgoal2400\\pichgoal1200\n" + Convert.ToHexString(images["small"]).ToLowerInvariant() + "}", rtf);
            Assert.Equal(4, rtf.Split("\\pict").Length - 1);
        }

        [Fact]
        public void InlineNodesWriteTheirText()
        {
            Document document = Blocks(Paragraph(
                "{'type':'mention','attrs':{'text':'@Ann'}}", "{'type':'emoji','attrs':{'text':'☺'}}",
                "{'type':'status','attrs':{'text':'done','color':'green'}}", "{'type':'date','attrs':{'timestamp':'86400000'}}"));

            List<Run> runs = All<Run>(document);
            // A mention is wrapped in parentheses and a status is upper-cased in square brackets.
            // The timestamp of 86400000 ms, one day after the Unix epoch, is written as day, month
            // and year.
            Assert.Equal(new[] { "(@Ann)", "☺", "[DONE]", "02.01.1970" }, runs.Select(run => run.Text));
            Assert.Equal(ColorTranslator.FromHtml("#0052CC"), runs[0].Font.Color);
            Assert.True(runs[2].Font.Bold);
            Assert.Equal(ColorTranslator.FromHtml("#006644"), runs[2].Font.Color);
            Assert.False(runs[3].Font.Bold);
            Assert.Contains("{\\f0\\fs24 \\u9786?}", Rtf(document));
        }

        [Fact]
        public void BlockNodesWriteTheirFrames()
        {
            Document document = Blocks(
                "{'type':'codeBlock','content':[" + Text("x\\ny") + "]}",
                "{'type':'expand','attrs':{'title':'More'},'content':[" + Paragraph(Text("hidden")) + "]}",
                "{'type':'blockquote','content':[" + Paragraph(Text("quoted")) + "]}",
                "{'type':'panel','attrs':{'panelType':'warning'},'content':[" + Paragraph(Text("careful", "{'type':'strong'}"), Text("now")) + "]}",
                "{'type':'rule'}",
                Paragraph(Text("end")));

            List<Run> runs = All<Run>(document);
            // A code block writes each line as its number, a tab and the text; expand gives its
            // title and then its content; the blockquote gets a prefix run and the panel a
            // two-space run before its text; the rule is 100 underscores. The indexes below point
            // into this array.
            Assert.Equal(new[] { "1", "\t", "x", "2", "\t", "y", "More", "hidden", "｜ ", "quoted", "  ", "careful", "now", new string('_', 100), "end" }, runs.Select(run => run.Text));
            // All six code runs use Courier New, which becomes \f1 in the RTF.
            Assert.All(runs.Take(6), run => Assert.Equal("Courier New", run.Font.Name));
            Assert.True(runs[6].Font.Bold);
            Assert.False(runs[7].Font.Bold || runs[7].Font.Name != null);
            // The panel's icon is the only shape, 12 by 12 points.
            Shape icon = Assert.Single(All<Shape>(document));
            Assert.Equal((12.0, 12.0), (icon.Width, icon.Height));
            // The warning panel colours its text (255, 153, 31), while the bold mark stays on
            // careful only.
            Assert.Equal(Color.FromArgb(255, 153, 31), runs[12].Font.Color);
            Assert.True(runs[11].Font.Bold && !runs[12].Font.Bold);
            // The panel colour and the rule's centring end with their nodes, so 'end' is
            // uncoloured and left-aligned.
            Assert.True(runs[14].Font.Color.IsEmpty);
            Assert.Equal(ParagraphAlignment.Center, ((Paragraph)runs[13].ParentNode).ParagraphFormat.Alignment);
            Assert.Equal(ParagraphAlignment.Left, ((Paragraph)runs[14].ParentNode).ParagraphFormat.Alignment);
            string rtf = Rtf(document);
            // Each code line is a paragraph of its own, ended by \par.
            Assert.Contains("{\\f1\\fs24 x}\\par", rtf);
            // The panel colour is the first colour in the table, so it writes \cf1.
            Assert.Contains("{\\f0\\fs24\\b\\cf1 careful}{\\f0\\fs24\\cf1 now}", rtf);
            Assert.Contains("\\pard\\plain\\qc{\\f0\\fs24 ___", rtf);
            // RTF has no picture type for the SVG icon.
            Assert.DoesNotContain("\\pict", rtf);
        }

        [Fact]
        public void CardsBecomeLinksLabelledWithTheLastPathSegment()
        {
            Document document = Blocks(
                Paragraph("{'type':'inlineCard','attrs':{'url':'https://x.org/a/inline'}}"),
                "{'type':'embedCard','attrs':{'url':'https://x.org/embed'}}",
                "{'type':'blockCard','attrs':{'url':'https://x.org/b/block'}}",
                "{'type':'blockCard','attrs':{}}");

            List<Run> runs = All<Run>(document);
            // Each card becomes a hyperlink field labelled with the last path segment of its URL;
            // the block card without a URL gives no runs.
            Assert.Equal(new[] { " HYPERLINK \"https://x.org/a/inline\" ", "inline", " HYPERLINK \"https://x.org/embed\" ", "embed", " HYPERLINK \"https://x.org/b/block\" ", "block" }, runs.Select(run => run.Text));
            Assert.Equal(ColorTranslator.FromHtml("#0066cc"), runs[1].Font.Color);
            // The block card's field closes its paragraph, which ends with \par.
            Assert.Contains("{\\fldrslt{\\f0\\fs24\\cf1 block}}}\\par", Rtf(document));

            // A URL that ends with a slash is labelled with the segment before it.
            runs = All<Run>(Blocks(Paragraph("{'type':'inlineCard','attrs':{'url':'https://x.org/c/'}}"), "{'type':'embedCard','attrs':{'url':'https://x.org/d/'}}", "{'type':'blockCard','attrs':{'url':'https://x.org/e/'}}"));
            // Instruction runs sit at even indexes, so the odd indexes hold the labels.
            Assert.Equal(new[] { "c", "d", "e" }, runs.Where((run, index) => index % 2 == 1).Select(run => run.Text));
        }

        [Fact]
        public void DefaultFontIsSetUnlessEmptyOrZero()
        {
            Document set = ToDocument("{'type':'doc','content':[" + Paragraph(Text("x")) + "]}", fontFamily: "Arial", fontSize: 10);
            Document kept = ToDocument("{'type':'doc','content':[]}", fontFamily: "", fontSize: 0);

            // Arial 10 replaces the default, while an empty family and a zero size leave Times New
            // Roman 12.
            Assert.Equal(("Arial", 10.0), (set.Styles.DefaultFont.Name, set.Styles.DefaultFont.Size));
            Assert.Equal(("Times New Roman", 12.0), (kept.Styles.DefaultFont.Name, kept.Styles.DefaultFont.Size));
            // The run has no font name of its own, so the font table holds only the default Arial,
            // and 10 points write \fs20.
            Assert.StartsWith("{\\rtf1\\ansi\\ansicpg1252\\uc1\\deff0\n{\\fonttbl{\\f0 Arial;}}", Rtf(set));
            Assert.Contains("{\\f0\\fs20 x}", Rtf(set));
        }
    }
}
