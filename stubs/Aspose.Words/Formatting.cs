// Stand-in for Aspose.Words, a paid library that is not served here: character, paragraph and
// list formatting, written from what CyvaDex calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Aspose.Words.Lists;

namespace Aspose.Words
{
    public enum Underline { None, Single }

    public enum NumberStyle { Arabic, Bullet }

    public enum ParagraphAlignment { Left, Center, Right, Justify }

    /// <summary>
    /// A name of null and a size of 0 stand for the document's default font.
    /// </summary>
    public class Font
    {
        public bool Bold { get; set; }

        public bool Italic { get; set; }

        public bool StrikeThrough { get; set; }

        public Underline Underline { get; set; }

        public Color Color { get; set; }

        public string Name { get; set; }

        public double Size { get; set; }

        public bool Subscript { get; set; }

        public bool Superscript { get; set; }

        public void ClearFormatting()
        {
            Bold = Italic = StrikeThrough = Subscript = Superscript = false;
            Underline = Underline.None;
            Color = Color.Empty;
            Name = null;
            Size = 0;
        }

        internal Font Clone()
        {
            return (Font)MemberwiseClone();
        }

        internal bool SameAs(Font other)
        {
            return (Bold, Italic, StrikeThrough, Underline, Color.ToArgb(), Name, Size, Subscript, Superscript)
                == (other.Bold, other.Italic, other.StrikeThrough, other.Underline, other.Color.ToArgb(), other.Name, other.Size, other.Subscript, other.Superscript);
        }
    }

    public class ParagraphFormat
    {
        public ParagraphAlignment Alignment { get; set; }

        public void ClearFormatting()
        {
            Alignment = ParagraphAlignment.Left;
        }
    }

    /// <summary>
    /// A paragraph is a list item while its list is set.
    /// </summary>
    public class ListFormat
    {
        public List List { get; set; }

        public int ListLevelNumber { get; set; }

        public ListLevel ListLevel => List?.ListLevels[Math.Min(ListLevelNumber, List.ListLevels.Length - 1)];

        /// <summary>
        /// Starts a new bullet list, at level 0.
        /// </summary>
        public void ApplyBulletDefault()
        {
            List = new List(Enumerable.Repeat(NumberStyle.Bullet, 9));
            ListLevelNumber = 0;
        }

        /// <summary>
        /// Starts a new numbered list, at level 0.
        /// </summary>
        public void ApplyNumberDefault()
        {
            List = new List(Enumerable.Repeat(NumberStyle.Arabic, 9));
            ListLevelNumber = 0;
        }

        public void RemoveNumbers()
        {
            List = null;
            ListLevelNumber = 0;
        }
    }
}

namespace Aspose.Words.Lists
{
    /// <summary>
    /// A list's number style per level.
    /// </summary>
    public class List
    {
        internal List(IEnumerable<NumberStyle> levelStyles)
        {
            ListLevels = levelStyles.Select(style => new ListLevel { NumberStyle = style }).ToArray();
        }

        internal ListLevel[] ListLevels { get; }
    }

    public class ListLevel
    {
        public NumberStyle NumberStyle { get; internal set; }
    }
}
