// Stand-in for Aspose.Words, a paid library that is not served here: the builder that writes into
// a document's node tree at a cursor, written from what CyvaDex calls.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    /// <summary>
    /// Writes into the paragraph at its cursor, which starts at the end of the document. The
    /// paragraph and list formatting are those of that paragraph, and a new paragraph takes them on.
    /// </summary>
    public class DocumentBuilder
    {
        private readonly Stack<Font> _fonts = new Stack<Font>();
        private readonly Stack<Table> _tables = new Stack<Table>();
        // The open row of each table that is being built; null between EndRow and InsertCell.
        private readonly Stack<Row> _rows = new Stack<Row>();
        private Paragraph _paragraph;

        public DocumentBuilder(Document document)
        {
            Body body = document.GetChildNodes(NodeType.Body, true).Cast<Body>().Last();
            _paragraph = body.ChildNodes.LastOrDefault() as Paragraph ?? body.Add(new Paragraph());
        }

        public Font Font { get; private set; } = new Font();

        public ParagraphFormat ParagraphFormat => _paragraph.ParagraphFormat;

        public ListFormat ListFormat => _paragraph.ListFormat;

        public void Write(string text)
        {
            if (!string.IsNullOrEmpty(text))
                _paragraph.Add(new Run(text, Font.Clone()));
        }

        public void Writeln(string text)
        {
            Write(text);
            Writeln();
        }

        /// <summary>
        /// Ends the paragraph; the cursor moves to a new one after it, formatted alike.
        /// </summary>
        public void Writeln()
        {
            var paragraph = new Paragraph();
            paragraph.ParagraphFormat.Alignment = ParagraphFormat.Alignment;
            paragraph.ListFormat.List = ListFormat.List;
            paragraph.ListFormat.ListLevelNumber = ListFormat.ListLevelNumber;
            CompositeNode parent = _paragraph.ParentNode;
            parent.Insert(parent.ChildNodes.IndexOf(_paragraph) + 1, paragraph);
            _paragraph = paragraph;
        }

        /// <summary>
        /// A field of its start, the code run, a separator, the shown text and its end.
        /// </summary>
        public void InsertHyperlink(string displayText, string urlOrBookmark, bool isBookmark)
        {
            _paragraph.Add(new FieldStart());
            _paragraph.Add(new Run($" HYPERLINK {(isBookmark ? "\\l " : "")}\"{urlOrBookmark}\" ", Font.Clone()));
            _paragraph.Add(new FieldSeparator());
            Write(displayText);
            _paragraph.Add(new FieldEnd());
        }

        /// <summary>
        /// Inserts the image at the size that its header gives.
        /// </summary>
        public Shape InsertImage(byte[] imageBytes)
        {
            return _paragraph.Add(new Shape(imageBytes));
        }

        public Shape InsertImage(Stream stream, double width, double height)
        {
            var bytes = new MemoryStream();
            stream.CopyTo(bytes);
            return _paragraph.Add(new Shape(bytes.ToArray(), width, height));
        }

        /// <summary>
        /// The table goes before the cursor's paragraph, to which EndTable returns; a table started
        /// in a cell is nested in it.
        /// </summary>
        public Table StartTable()
        {
            var table = new Table();
            CompositeNode parent = _paragraph.ParentNode;
            parent.Insert(parent.ChildNodes.IndexOf(_paragraph), table);
            _tables.Push(table);
            _rows.Push(null);
            return table;
        }

        /// <summary>
        /// Adds a cell to the open row, or to a new row after EndRow, and moves into its paragraph.
        /// </summary>
        public Cell InsertCell()
        {
            Row row = _rows.Pop() ?? _tables.Peek().Add(new Row());
            _rows.Push(row);
            Cell cell = row.Add(new Cell());
            _paragraph = cell.Add(new Paragraph());
            return cell;
        }

        public Row EndRow()
        {
            Row row = _rows.Pop();
            _rows.Push(null);
            return row;
        }

        public Table EndTable()
        {
            _rows.Pop();
            Table table = _tables.Pop();
            _paragraph = (Paragraph)table.NextSibling;
            return table;
        }

        public void PushFont()
        {
            _fonts.Push(Font.Clone());
        }

        public void PopFont()
        {
            Font = _fonts.Pop();
        }
    }
}
