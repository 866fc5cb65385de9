// Stand-in for Aspose.Words, a paid library that is not served here: the document's node tree,
// written from what CyvaDex calls. Document(Stream) reads RTF (RtfReader.cs) and Save writes it
// (RtfWriter.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Aspose.Words
{
    /// <summary>
    /// Each value is named as the node class that it stands for.
    /// </summary>
    public enum NodeType { Body }

    public enum SaveFormat { Rtf }

    public abstract class Node
    {
        public CompositeNode ParentNode { get; internal set; }

        public Node NextSibling
        {
            get
            {
                List<Node> siblings = ParentNode?.ChildNodes;
                int index = siblings?.IndexOf(this) ?? -1;
                return index >= 0 && index + 1 < siblings.Count ? siblings[index + 1] : null;
            }
        }
    }

    public abstract class CompositeNode : Node
    {
        public List<Node> ChildNodes { get; } = new List<Node>();

        public bool HasChildNodes => ChildNodes.Count > 0;

        public IEnumerable<Node> GetChildNodes(NodeType nodeType, bool isDeep)
        {
            return (isDeep ? Descendants() : ChildNodes).Where(node => node.GetType().Name == nodeType.ToString());
        }

        /// <summary>
        /// Every node below this one, each before its own children.
        /// </summary>
        internal IEnumerable<Node> Descendants()
        {
            return ChildNodes.SelectMany(child => child is CompositeNode composite ? composite.Descendants().Prepend(child) : new[] { child });
        }

        internal T Add<T>(T node) where T : Node
        {
            node.ParentNode = this;
            ChildNodes.Add(node);
            return node;
        }

        internal void Insert(int index, Node node)
        {
            node.ParentNode = this;
            ChildNodes.Insert(index, node);
        }
    }

    /// <summary>
    /// Holds one body per section; a new document has one body with one empty paragraph.
    /// </summary>
    public class Document : CompositeNode
    {
        public Document()
        {
            Add(new Body()).Add(new Paragraph());
        }

        public Document(Stream stream)
        {
            new RtfReader(this).Read(stream);
        }

        public Styles Styles { get; } = new Styles();

        public void Save(Stream stream, SaveFormat saveFormat)
        {
            new RtfWriter(this).Write(stream);
        }
    }

    public class Styles
    {
        /// <summary>
        /// The font of all text that names no font or size of its own.
        /// </summary>
        public Font DefaultFont { get; } = new Font { Name = "Times New Roman", Size = 12 };
    }

    public class Body : CompositeNode
    {
    }

    public class Paragraph : CompositeNode
    {
        public ParagraphFormat ParagraphFormat { get; } = new ParagraphFormat();

        public ListFormat ListFormat { get; } = new ListFormat();

        public bool IsListItem => ListFormat.List != null;
    }

    public class Run : Node
    {
        internal Run(string text, Font font)
        {
            Text = text;
            Font = font;
        }

        public string Text { get; set; }

        public Font Font { get; }
    }

    public class License
    {
        /// <summary>
        /// There is no licence for this stand-in, so it always refuses, as the library does when it
        /// finds none.
        /// </summary>
        public void SetLicense(string licenseName)
        {
            throw new InvalidOperationException($"Cannot find the licence '{licenseName}'.");
        }
    }
}

namespace Aspose.Words.Fields
{
    public class FieldStart : Node
    {
    }

    public class FieldSeparator : Node
    {
    }

    public class FieldEnd : Node
    {
    }
}

namespace Aspose.Words.Tables
{
    public class Table : CompositeNode
    {
        public IEnumerable<Row> Rows => ChildNodes.OfType<Row>();
    }

    public class Row : CompositeNode
    {
        public IEnumerable<Cell> Cells => ChildNodes.OfType<Cell>();
    }

    /// <summary>
    /// Holds paragraphs, and the tables nested in the cell.
    /// </summary>
    public class Cell : CompositeNode
    {
    }
}

namespace Aspose.Words.Drawing
{
    public enum ImageType { Unknown, Png, Jpeg }

    public class ImageData
    {
        internal ImageData(byte[] imageBytes)
        {
            ImageBytes = imageBytes;
            if (imageBytes.Length > 3 && imageBytes[0] == 0x89 && imageBytes[1] == 'P')
                ImageType = ImageType.Png;
            else if (imageBytes.Length > 3 && imageBytes[0] == 0xFF && imageBytes[1] == 0xD8)
                ImageType = ImageType.Jpeg;
        }

        public byte[] ImageBytes { get; }

        public ImageType ImageType { get; }
    }

    /// <summary>
    /// An image with its size in points.
    /// </summary>
    public class Shape : Node
    {
        private double _width;

        internal Shape(byte[] imageBytes, double width, double height)
        {
            ImageData = new ImageData(imageBytes);
            _width = width;
            Height = height;
        }

        /// <summary>
        /// Takes the natural size of a PNG or JPEG from its header, at 96 pixels an inch.
        /// </summary>
        internal Shape(byte[] imageBytes) : this(imageBytes, 0, 0)
        {
            (int width, int height) = PixelSize(imageBytes, ImageData.ImageType);
            _width = width * 0.75;
            Height = height * 0.75;
        }

        public ImageData ImageData { get; }

        public bool IsImage => ImageData.ImageBytes != null;

        public double Height { get; set; }

        /// <summary>
        /// Setting the width scales the height with it, so the image keeps its aspect ratio.
        /// </summary>
        public double Width
        {
            get => _width;
            set
            {
                if (_width > 0)
                    Height = Height * value / _width;
                _width = value;
            }
        }

        private static (int, int) PixelSize(byte[] bytes, ImageType imageType)
        {
            if (imageType == ImageType.Png && bytes.Length >= 24)
                return (BigEndian(bytes, 16, 4), BigEndian(bytes, 20, 4));

            // A JPEG's size is in its start-of-frame segment: any marker C0 to CF but C4, C8, CC.
            for (int i = 2; imageType == ImageType.Jpeg && i + 9 < bytes.Length && bytes[i] == 0xFF; i += 2 + BigEndian(bytes, i + 2, 2))
            {
                int marker = bytes[i + 1];
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    return (BigEndian(bytes, i + 7, 2), BigEndian(bytes, i + 5, 2));
            }
            return (0, 0);
        }

        private static int BigEndian(byte[] bytes, int offset, int count)
        {
            return bytes.Skip(offset).Take(count).Aggregate(0, (value, b) => (value << 8) | b);
        }
    }
}
