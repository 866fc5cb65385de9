/*
 * Turns one paragraph of the source document into Adf nodes: an AdfParagraph holding its runs and
 * converted fields, followed by an AdfMediaSingle for each image shape in it. Runs go to
 * RunConverter, fields to a FieldConverter sharing that RunConverter, and shapes to one
 * ShapeConverter whose media list grows across Convert calls and is read through GetAdfMediaInfos.
 */
using System.Collections.Generic;
using System.Linq;
using Aspose.Words;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.RtfConverters
{
    public class ParagraphConverter
    {
        private RunConverter _runConverter;
        private ShapeConverter _shapeConverter;
        private FieldConverter _fieldConverter;
        private string _sourceKey;

        public ParagraphConverter(string sourceKey)
        {
            _runConverter = new RunConverter();
            _shapeConverter = new ShapeConverter();
            _fieldConverter = new FieldConverter(_runConverter);
            _sourceKey = sourceKey;
        }

        public List<AdfMediaInfo> GetAdfMediaInfos()
        {
            return _shapeConverter?.AdfMediaInfos;
        }

        public List<AdfNode> Convert(Paragraph paragraph)
        {
            var result = new List<AdfNode>();
            // An empty paragraph still yields one empty AdfParagraph.
            if (!paragraph.HasChildNodes)
            {
                result.Add(new AdfParagraph());
            }
            else
            {
                result.AddRange(ConvertParagraphChildNodes(paragraph));
            }

            return result;
        }

        private List<AdfNode> ConvertParagraphChildNodes(Paragraph paragraph)
        {
            var result = new List<AdfNode>();

            // Added first, so media blocks from shapes follow it in the result even when the image
            // sat mid-text.
            var adfParagraph = new AdfParagraph();
            result.Add(adfParagraph);

            var childNodes = paragraph.ChildNodes.ToList();

            // Nodes that are not a field start, run or shape produce nothing.
            for (var i = 0; i < childNodes.Count; i++)
            {
                if (childNodes[i] is FieldStart)
                {
                    // The field converter advances i to the FieldEnd, or past the last node when
                    // the field ends in a later paragraph, so the loop resumes after the field.
                    var fieldStart = i;
                    var adfField = _fieldConverter.ConvertField(childNodes, ref i);
                    if (adfField != null)
                    {
                        adfParagraph.Content.Add(adfField);
                    }
                    else
                    {
                        // A field that is not a simple hyperlink resumes after its separator, so
                        // its displayed result is converted like the rest of the paragraph.
                        var separator = childNodes.FindIndex(fieldStart, i - fieldStart, node => node is FieldSeparator);
                        // Example: start at 2, end at 6, separator at 4: the search covers 2 to 5,
                        // i becomes 4, and the loop resumes at 5. Without a separator, i stays put
                        // and the field is dropped.
                        i = separator < 0 ? i : separator;
                    }
                }
                else if (childNodes[i] is Run run)
                {
                    adfParagraph.Content.Add(_runConverter.Convert(run));
                }
                else if (childNodes[i] is Shape shape)
                {
                    // Images become sibling blocks after the paragraph; non-image shapes return
                    // null and are skipped.
                    var mediaSingle = _shapeConverter.Convert(shape, _sourceKey);
                    if (mediaSingle != null)
                    {
                        result.Add(mediaSingle);
                    }
                }
            }

            return result;
        }
    }
}
