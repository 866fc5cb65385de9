// Stand-in for Aspose.Words, a paid library that is not served here: reads RTF, as Word and
// LibreOffice write it, into the node tree.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    internal class RtfReader
    {
        private enum Destination { Text, Skip, FieldInstruction, Picture, ColorTable, ListTable, ListOverrideTable }

        /// <summary>
        /// What a group sets; a group starts with a copy of its parent's.
        /// </summary>
        private class State
        {
            public Destination Destination;
            public Font Font = new Font();
            public ParagraphAlignment Alignment;
            public int ListNumber;
            public int ListLevel;
            public bool InTable;
            public int TableDepth = 1;
            public int UnicodeSkip = 1;
            // Done when the group ends: what the word that opened it leaves to do.
            public Action OnClose;

            public State Clone()
            {
                var state = (State)MemberwiseClone();
                state.Font = Font.Clone();
                state.OnClose = null;
                return state;
            }
        }

        /// <summary>
        /// The open table at one depth, with its open row and cell; null once \row or \cell closed them.
        /// </summary>
        private class TableLevel
        {
            public Table Table;
            public Row Row;
            public Cell Cell;
        }

        private static readonly char[] TextEnds = { '{', '}', '\\', '\r', '\n' };
        private static readonly string[] KnownStarredDestinations = { "fldinst", "shppict", "listtable", "listoverridetable", "nesttableprops" };
        /// <summary>
        /// Headers and footers are dropped here, while Aspose.Words loads them into HeaderFooter
        /// nodes of each section; the font table and stylesheet are skipped too, so no named style
        /// is kept.
        /// </summary>
        private static readonly string[] SkippedDestinations =
        {
            "fonttbl", "stylesheet", "info", "listtext", "pntext", "nonshppict", "nonesttables",
            "header", "headerl", "headerr", "headerf", "footer", "footerl", "footerr", "footerf"
        };
        private static readonly Dictionary<string, string> Symbols = new Dictionary<string, string>
        {
            ["tab"] = "\t", ["line"] = "\v", ["emdash"] = "\u2014", ["endash"] = "\u2013", ["bullet"] = "\u2022",
            ["lquote"] = "\u2018", ["rquote"] = "\u2019", ["ldblquote"] = "\u201C", ["rdblquote"] = "\u201D",
            ["emspace"] = "\u2003", ["enspace"] = "\u2002", ["qmspace"] = "\u2005"
        };

        private readonly Document _document;
        private readonly Stack<State> _states = new Stack<State>();
        private readonly List<Color> _colors = new List<Color>();
        private readonly List<TableLevel> _tableLevels = new List<TableLevel>();
        private readonly List<byte> _bytes = new List<byte>();
        private readonly StringBuilder _hex = new StringBuilder();
        private readonly StringBuilder _fieldCode = new StringBuilder();
        // The list table's number styles per list id, and the lists that \ls numbers name.
        private readonly Dictionary<int, List<NumberStyle>> _listStyles = new Dictionary<int, List<NumberStyle>>();
        private readonly Dictionary<int, Lists.List> _lists = new Dictionary<int, Lists.List>();
        private List<NumberStyle> _listDefinition = new List<NumberStyle>();
        private int _overrideListId;
        private State _state = new State();
        private Encoding _encoding;
        private string _rtf;
        private int _position;
        private bool _starred;
        private int _charactersToSkip;
        private int? _red, _green, _blue;
        private bool _isPngOrJpeg;
        private int _pictureWidthGoal, _pictureHeightGoal, _pictureScaleX, _pictureScaleY;
        private Body _body;
        private Paragraph _paragraph = new Paragraph();

        internal RtfReader(Document document)
        {
            _document = document;
            _body = document.Add(new Body());
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            _encoding = Encoding.GetEncoding(1252);
        }

        internal void Read(Stream stream)
        {
            _rtf = new StreamReader(stream).ReadToEnd();
            while (_position < _rtf.Length)
            {
                char c = _rtf[_position++];
                if (!(c == '\\' && _position < _rtf.Length && _rtf[_position] == '\''))
                    FlushBytes();
                if (c == '{')
                {
                    _states.Push(_state);
                    _state = _state.Clone();
                    _charactersToSkip = 0;
                }
                else if (c == '}' && _states.Count > 0)
                {
                    _state.OnClose?.Invoke();
                    _state = _states.Pop();
                    _charactersToSkip = 0;
                }
                else if (c == '\\' && _position < _rtf.Length)
                {
                    ReadControl();
                }
                else if (c != '\r' && c != '\n' && c != '}')
                {
                    int end = _rtf.IndexOfAny(TextEnds, _position);
                    string text = _rtf.Substring(_position - 1, (end < 0 ? _rtf.Length : end) - _position + 1);
                    _position += text.Length - 1;
                    int skipped = Math.Min(_charactersToSkip, text.Length);
                    _charactersToSkip -= skipped;
                    AddText(text.Substring(skipped));
                }
            }
            FlushBytes();
            if (_paragraph.HasChildNodes)
                EndParagraph(TableDepth);
        }

        private void ReadControl()
        {
            char c = _rtf[_position++];
            if (c == '\'')
            {
                string hex = _rtf.Substring(_position, Math.Min(2, _rtf.Length - _position));
                _position += hex.Length;
                if (_charactersToSkip > 0)
                    _charactersToSkip--;
                else
                    _bytes.Add(Convert.ToByte(hex, 16));
            }
            else if (c == '*')
                _starred = true;
            else if (c == '~')
                AddText("\u00A0");
            else if (c == '_')
                AddText("\u2011");
            else if (c == '\\' || c == '{' || c == '}')
                AddText(c.ToString());
            else if (c == '\r' || c == '\n')
                ReadWord("par", null);
            else if (char.IsLetter(c))
            {
                int start = _position - 1;
                while (_position < _rtf.Length && char.IsLetter(_rtf[_position]))
                    _position++;
                string word = _rtf.Substring(start, _position - start);
                int numberStart = _position;
                if (_position < _rtf.Length && _rtf[_position] == '-')
                    _position++;
                while (_position < _rtf.Length && char.IsDigit(_rtf[_position]))
                    _position++;
                int? parameter = int.TryParse(_rtf.Substring(numberStart, _position - numberStart), out int number) ? number : (int?)null;
                if (_position < _rtf.Length && _rtf[_position] == ' ')
                    _position++;
                if (_starred && !KnownStarredDestinations.Contains(word))
                    _state.Destination = Destination.Skip;
                _starred = false;
                if (_state.Destination != Destination.Skip)
                    ReadWord(word, parameter);
            }
        }

        private void ReadWord(string word, int? parameter)
        {
            int value = parameter ?? 1;
            if (SkippedDestinations.Contains(word))
                _state.Destination = Destination.Skip;
            else if (Symbols.TryGetValue(word, out string symbol))
                AddText(symbol);
            else if (word.StartsWith("ul") && word != "ulc")
                _state.Font.Underline = word == "ulnone" || value == 0 ? Underline.None : Underline.Single;
            else
            {
                // There is no case for \f, \fs, paragraph spacing, indents or \cellx, so runs get
                // no font name or size and cells no width from the RTF, whereas Aspose.Words reads
                // all of these.
                switch (word)
                {
                    case "ansicpg": _encoding = Encoding.GetEncoding(value); break;
                    case "uc": _state.UnicodeSkip = value; break;
                    case "u":
                        AddText(((char)(value < 0 ? value + 65536 : value)).ToString());
                        _charactersToSkip = _state.UnicodeSkip;
                        break;
                    case "colortbl": _state.Destination = Destination.ColorTable; break;
                    case "red": _red = value; break;
                    case "green": _green = value; break;
                    case "blue": _blue = value; break;
                    case "listtable": _state.Destination = Destination.ListTable; break;
                    case "list": _listDefinition = new List<NumberStyle>(); break;
                    case "listlevel": _listDefinition.Add(NumberStyle.Arabic); break;
                    case "levelnfc" when _listDefinition.Any():
                        // Only bullet (levelnfc 23) and Arabic numbering are told apart;
                        // Aspose.Words keeps each level's own number style, such as letters or
                        // Roman numerals.
                        _listDefinition[_listDefinition.Count - 1] = value == 23 ? NumberStyle.Bullet : NumberStyle.Arabic;
                        break;
                    case "listid" when _state.Destination == Destination.ListTable: _listStyles[value] = _listDefinition; break;
                    case "listid": _overrideListId = value; break;
                    case "listoverridetable": _state.Destination = Destination.ListOverrideTable; break;
                    case "ls" when _state.Destination == Destination.ListOverrideTable:
                        if (_listStyles.TryGetValue(_overrideListId, out List<NumberStyle> styles))
                            _lists[value] = new Lists.List(styles.DefaultIfEmpty(NumberStyle.Arabic));
                        break;
                    case "ls": _state.ListNumber = value; break;
                    case "ilvl": _state.ListLevel = value; break;
                    case "field": _state.OnClose = () => _paragraph.Add(new FieldEnd()); break;
                    case "fldinst":
                        _paragraph.Add(new FieldStart());
                        _fieldCode.Clear();
                        _state.Destination = Destination.FieldInstruction;
                        _state.OnClose = () =>
                        {
                            _paragraph.Add(new Run(_fieldCode.ToString(), _state.Font.Clone()));
                            _paragraph.Add(new FieldSeparator());
                        };
                        break;
                    case "pict":
                        _state.Destination = Destination.Picture;
                        _hex.Clear();
                        _isPngOrJpeg = false;
                        _pictureWidthGoal = _pictureHeightGoal = 0;
                        _pictureScaleX = _pictureScaleY = 100;
                        _state.OnClose = AddPicture;
                        break;
                    case "pngblip": case "jpegblip": _isPngOrJpeg = true; break;
                    case "picwgoal": _pictureWidthGoal = value; break;
                    case "pichgoal": _pictureHeightGoal = value; break;
                    case "picscalex": _pictureScaleX = value; break;
                    case "picscaley": _pictureScaleY = value; break;
                    case "par": EndParagraph(TableDepth); break;
                    case "sect":
                        if (_paragraph.HasChildNodes)
                            EndParagraph(TableDepth);
                        _tableLevels.Clear();
                        // Each section's body goes straight under the Document here, while
                        // Aspose.Words puts every body inside a Section node.
                        _body = _document.Add(new Body());
                        break;
                    case "pard":
                        _state.Alignment = ParagraphAlignment.Left;
                        _state.ListNumber = _state.ListLevel = 0;
                        _state.InTable = false;
                        _state.TableDepth = 1;
                        break;
                    case "plain": _state.Font.ClearFormatting(); break;
                    case "b": _state.Font.Bold = value != 0; break;
                    case "i": _state.Font.Italic = value != 0; break;
                    case "strike": _state.Font.StrikeThrough = value != 0; break;
                    case "cf": _state.Font.Color = value < _colors.Count ? _colors[value] : Color.Empty; break;
                    case "ql": _state.Alignment = ParagraphAlignment.Left; break;
                    case "qc": _state.Alignment = ParagraphAlignment.Center; break;
                    case "qr": _state.Alignment = ParagraphAlignment.Right; break;
                    case "qj": _state.Alignment = ParagraphAlignment.Justify; break;
                    case "intbl": _state.InTable = true; break;
                    case "itap": _state.TableDepth = value; break;
                    case "cell":
                    case "nestcell":
                        EndParagraph(Math.Max(TableDepth, 1));
                        _tableLevels[Math.Max(TableDepth, 1) - 1].Cell = null;
                        break;
                    case "row":
                    case "nestrow":
                        int depth = Math.Max(TableDepth, 1);
                        if (_tableLevels.Count >= depth)
                        {
                            _tableLevels.RemoveRange(depth, _tableLevels.Count - depth);
                            _tableLevels[depth - 1].Row = null;
                            _tableLevels[depth - 1].Cell = null;
                        }
                        break;
                }
            }
        }

        private int TableDepth => _state.InTable ? Math.Max(_state.TableDepth, 1) : 0;

        private void FlushBytes()
        {
            if (_bytes.Count == 0)
                return;
            string text = _encoding.GetString(_bytes.ToArray());
            _bytes.Clear();
            AddText(text);
        }

        private void AddText(string text)
        {
            switch (_state.Destination)
            {
                case Destination.Text when text.Length > 0:
                    if (_paragraph.ChildNodes.LastOrDefault() is Run run && run.Font.SameAs(_state.Font))
                        run.Text += text;
                    else
                        _paragraph.Add(new Run(text, _state.Font.Clone()));
                    break;
                case Destination.FieldInstruction:
                    _fieldCode.Append(text);
                    break;
                case Destination.Picture:
                    _hex.Append(text.Where(Uri.IsHexDigit).ToArray());
                    break;
                case Destination.ColorTable:
                    // Each ';' ends an entry; one with no colour given is the automatic colour.
                    foreach (char _ in text.Where(c => c == ';'))
                    {
                        _colors.Add(_red == null ? Color.Empty : Color.FromArgb(_red ?? 0, _green ?? 0, _blue ?? 0));
                        _red = _green = _blue = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// Adds a PNG or JPEG picture at the size that its goal, in twips, and scale give; other
        /// kinds of picture are left out.
        /// </summary>
        private void AddPicture()
        {
            // Aspose.Words also loads metafile pictures such as WMF and EMF, which this stub
            // drops.
            if (!_isPngOrJpeg)
                return;
            byte[] bytes = Convert.FromHexString(_hex.Length % 2 == 0 ? _hex.ToString() : _hex.ToString(0, _hex.Length - 1));
            var natural = new Shape(bytes);
            double width = _pictureWidthGoal > 0 ? _pictureWidthGoal / 20.0 : natural.Width;
            double height = _pictureHeightGoal > 0 ? _pictureHeightGoal / 20.0 : natural.Height;
            _paragraph.Add(new Shape(bytes, width * _pictureScaleX / 100, height * _pictureScaleY / 100));
        }

        /// <summary>
        /// The paragraph takes the paragraph formatting in force at its end, and goes into the body
        /// or, inside a table, into the open cell of its depth.
        /// </summary>
        private void EndParagraph(int depth)
        {
            _paragraph.ParagraphFormat.Alignment = _state.Alignment;
            if (_lists.TryGetValue(_state.ListNumber, out Lists.List list))
            {
                _paragraph.ListFormat.List = list;
                _paragraph.ListFormat.ListLevelNumber = _state.ListLevel;
            }
            Container(depth).Add(_paragraph);
            _paragraph = new Paragraph();
        }

        /// <summary>
        /// The body at depth 0, else the open cell at that depth, opening the tables, rows and
        /// cells that are missing; tables deeper than that are closed.
        /// </summary>
        private CompositeNode Container(int depth)
        {
            if (_tableLevels.Count > depth)
                _tableLevels.RemoveRange(depth, _tableLevels.Count - depth);
            while (_tableLevels.Count < depth)
                _tableLevels.Add(new TableLevel { Table = Container(_tableLevels.Count).Add(new Table()) });
            if (depth == 0)
                return _body;
            TableLevel level = _tableLevels[depth - 1];
            level.Row = level.Row ?? level.Table.Add(new Row());
            level.Cell = level.Cell ?? level.Row.Add(new Cell());
            return level.Cell;
        }
    }
}
