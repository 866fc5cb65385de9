// Stand-in for Aspose.Words, a paid library that is not served here: writes the node tree as RTF,
// as other RTF readers open it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;
using Aspose.Words.Lists;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    internal class RtfWriter
    {
        /// <summary>
        /// Every row is cut into equal cells across this fixed width in this stub, whatever widths
        /// its cells have; Aspose.Words writes each \cellx from the cell's own width.
        /// </summary>
        private const int TableWidthInTwips = 9000;

        private readonly Document _document;
        private readonly Font _defaultFont;
        private readonly StringBuilder _rtf = new StringBuilder();
        // The index of a font is its \f number; the index of a colour or a list is one less than
        // its \cf or \ls number.
        private readonly List<string> _fonts;
        private readonly List<int> _colors;
        private readonly List<List> _lists;

        internal RtfWriter(Document document)
        {
            _document = document;
            _defaultFont = document.Styles.DefaultFont;
            List<Node> nodes = document.Descendants().ToList();
            List<Font> fonts = nodes.OfType<Run>().Select(run => run.Font).ToList();
            _fonts = fonts.Select(font => font.Name).Prepend(_defaultFont.Name).Where(name => name != null).Distinct().ToList();
            _colors = fonts.Where(font => !font.Color.IsEmpty).Select(font => font.Color.ToArgb()).Distinct().ToList();
            _lists = nodes.OfType<Paragraph>().Select(paragraph => paragraph.ListFormat.List).Where(list => list != null).Distinct().ToList();
        }

        internal void Write(Stream stream)
        {
            _rtf.Append("{\\rtf1\\ansi\\ansicpg1252\\uc1\\deff0\n{\\fonttbl");
            _rtf.Append(string.Concat(_fonts.Select((name, i) => $"{{\\f{i} {Escape(name)};}}")));
            _rtf.Append("}\n{\\colortbl;");
            _rtf.Append(string.Concat(_colors.Select(Color.FromArgb).Select(color => $"\\red{color.R}\\green{color.G}\\blue{color.B};")));
            _rtf.Append("}\n");
            if (_lists.Any())
            {
                _rtf.Append("{\\*\\listtable");
                _rtf.Append(string.Concat(_lists.Select((list, i) => $"\n{{\\list\\listtemplateid{i + 1}{string.Concat(list.ListLevels.Select(ListLevel))}\\listid{i + 1}}}")));
                _rtf.Append("}\n{\\*\\listoverridetable");
                _rtf.Append(string.Concat(_lists.Select((list, i) => $"{{\\listoverride\\listid{i + 1}\\listoverridecount0\\ls{i + 1}}}")));
                _rtf.Append("}\n");
            }

            List<Body> bodies = _document.GetChildNodes(NodeType.Body, true).Cast<Body>().ToList();
            foreach (Body body in bodies)
            {
                if (body != bodies[0])
                    _rtf.Append("\\sect\\sectd\n");
                // The last paragraph of a section needs no \par: the section or the document ends it.
                WriteBlocks(body.ChildNodes, 0, "");
            }
            _rtf.Append("}\n");

            byte[] bytes = Encoding.ASCII.GetBytes(_rtf.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        private static string ListLevel(ListLevel level, int number)
        {
            string text = level.NumberStyle == NumberStyle.Bullet
                ? "\\levelnfc23{\\leveltext\\'01\\u8226 ?;}{\\levelnumbers;}"
                : $"\\levelnfc0{{\\leveltext\\'02\\'{number:x2}.;}}{{\\levelnumbers\\'01;}}";
            return $"{{\\listlevel\\levelstartat1{text}\\fi-360\\li{720 * (number + 1)}}}";
        }

        /// <summary>
        /// Writes the paragraphs and tables of a body (depth 0) or of a cell; the last block ends as
        /// lastEnd says, with a paragraph of its own where it is a table.
        /// </summary>
        private void WriteBlocks(List<Node> blocks, int depth, string lastEnd)
        {
            string tableProperties = depth == 0 ? "" : $"\\intbl\\itap{depth}";
            for (int i = 0; i < blocks.Count; i++)
            {
                if (blocks[i] is Paragraph paragraph)
                    WriteParagraph(paragraph, tableProperties, i == blocks.Count - 1 ? lastEnd : "\\par");
                if (blocks[i] is Table table)
                    WriteTable(table, depth + 1);
            }
            if (blocks.Count == 0 || (blocks[^1] is Table && lastEnd != ""))
                _rtf.Append($"\\pard\\plain{tableProperties}{lastEnd}\n");
        }

        /// <summary>
        /// A table at depth 1 has its row properties first and ends each row with \row; a nested one
        /// ends its cells with \nestcell and its rows with \nestrow, after the row properties.
        /// </summary>
        private void WriteTable(Table table, int depth)
        {
            foreach (Row row in table.Rows)
            {
                List<Cell> cells = row.Cells.ToList();
                string rowProperties = "\\trowd\\trgaph108" + string.Concat(cells.Select((cell, i) => $"\\cellx{TableWidthInTwips * (i + 1) / cells.Count}"));
                if (depth == 1)
                    _rtf.Append(rowProperties + "\n");
                foreach (Cell cell in cells)
                    WriteBlocks(cell.ChildNodes, depth, depth == 1 ? "\\cell" : "\\nestcell");
                _rtf.Append(depth == 1 ? "\\row\n" : $"{{\\*\\nesttableprops{rowProperties}\\nestrow}}{{\\nonesttables\\par}}\n");
            }
        }

        private void WriteParagraph(Paragraph paragraph, string tableProperties, string end)
        {
            _rtf.Append("\\pard\\plain");
            switch (paragraph.ParagraphFormat.Alignment)
            {
                case ParagraphAlignment.Center: _rtf.Append("\\qc"); break;
                case ParagraphAlignment.Right: _rtf.Append("\\qr"); break;
                case ParagraphAlignment.Justify: _rtf.Append("\\qj"); break;
            }
            if (paragraph.IsListItem)
            {
                int level = paragraph.ListFormat.ListLevelNumber;
                _rtf.Append($"\\ls{_lists.IndexOf(paragraph.ListFormat.List) + 1}\\ilvl{level}\\fi-360\\li{720 * (level + 1)}");
            }
            _rtf.Append(tableProperties);
            foreach (Node node in paragraph.ChildNodes)
            {
                switch (node)
                {
                    case Run run: WriteRun(run); break;
                    case FieldStart _: _rtf.Append("{\\field{\\*\\fldinst"); break;
                    case FieldSeparator _: _rtf.Append("}{\\fldrslt"); break;
                    case FieldEnd _: _rtf.Append("}}"); break;
                    case Shape shape: WriteShape(shape); break;
                }
            }
            _rtf.Append(end + "\n");
        }

        private void WriteRun(Run run)
        {
            Font font = run.Font;
            _rtf.Append($"{{\\f{_fonts.IndexOf(font.Name ?? _defaultFont.Name)}\\fs{Math.Round(2 * (font.Size > 0 ? font.Size : _defaultFont.Size))}");
            _rtf.Append(font.Bold ? "\\b" : "").Append(font.Italic ? "\\i" : "").Append(font.StrikeThrough ? "\\strike" : "");
            _rtf.Append(font.Underline != Underline.None ? "\\ul" : "").Append(font.Subscript ? "\\sub" : "").Append(font.Superscript ? "\\super" : "");
            if (!font.Color.IsEmpty)
                _rtf.Append($"\\cf{_colors.IndexOf(font.Color.ToArgb()) + 1}");
            _rtf.Append(' ').Append(Escape(run.Text)).Append('}');
        }

        /// <summary>
        /// Writes PNG and JPEG images; RTF has no picture type for the others, so they are left out.
        /// </summary>
        private void WriteShape(Shape shape)
        {
            string blip = shape.ImageData.ImageType == ImageType.Png ? "\\pngblip" : shape.ImageData.ImageType == ImageType.Jpeg ? "\\jpegblip" : null;
            if (blip == null)
                return;
            _rtf.Append($"{{\\pict{blip}\\picwgoal{Math.Round(shape.Width * 20)}\\pichgoal{Math.Round(shape.Height * 20)}\n");
            _rtf.Append(Convert.ToHexString(shape.ImageData.ImageBytes).ToLowerInvariant()).Append('}');
        }

        private static string Escape(string text)
        {
            var escaped = new StringBuilder();
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}')
                    escaped.Append('\\').Append(c);
                else if (c == '\t')
                    escaped.Append("\\tab ");
                else if (c == '\v')
                    escaped.Append("\\line ");
                else if (c > 127)
                    escaped.Append($"\\u{(short)c}?");
                else
                    escaped.Append(c);
            }
            return escaped.ToString();
        }
    }
}
