/*
 * Turns a loaded Aspose.Words document into an ADF document by walking the direct children of
 * every body in order. List paragraphs go to ListConverter, which consumes the whole run of
 * consecutive list paragraphs. Other paragraphs go to ParagraphConverter and tables go to
 * TableConverter; any other child node is skipped. The list and table converters are given the
 * same ParagraphConverter that GetAdfMediaInfos reads from.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.RootBlockNodes;
using System.Collections.Generic;
using System.Linq;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.RtfConverters
{
    public class DocumentConverter
    {
        private readonly Aspose.Words.Document _document;
        private readonly string _propertyName;
        private readonly string _sourceKey;

        /// <summary>
        /// Convert appends to this single instance, so a second call would add the content again.
        /// </summary>
        private AdfDoc _adfDoc;
        private ParagraphConverter _paragraphConverter;
        private TableConverter _tableConverter;
        private ListConverter _listConverter;

        public DocumentConverter(Aspose.Words.Document document, string sourceKey, string propertyName)
        {
            _document = document;
            _propertyName = propertyName;
            _sourceKey = sourceKey;
            _adfDoc = new AdfDoc();
            _paragraphConverter = new ParagraphConverter(_sourceKey);
            _listConverter = new ListConverter(_paragraphConverter);
            _tableConverter = new TableConverter(_paragraphConverter, _listConverter);
        }

        public AdfDoc Convert()
        {
            // The search is deep, so the body of every section is visited, in document order.
            foreach (Aspose.Words.Node currentSection in _document.GetChildNodes(Aspose.Words.NodeType.Body, true))
            {
                if (currentSection is Aspose.Words.Body body)
                {
                    // The children are indexed as an array because ListConverter moves i forward
                    // by the number of sibling paragraphs it consumes.
                    Aspose.Words.Node[] childNodes = body.ChildNodes.ToArray();

                    for (int i = 0; i < childNodes.Length; i++)
                    {
                        if (childNodes[i] is Aspose.Words.Paragraph paragraph)
                        {
                            if (paragraph.IsListItem)
                            {
                                // Advances i to the last paragraph of the list.
                                _adfDoc.Content.Add(_listConverter.Convert(paragraph, ref i));
                            }
                            else
                            {
                                _adfDoc.Content.AddRange(_paragraphConverter.Convert(paragraph));
                            }
                        }

                        // After a list, i sits on the list's last paragraph, so this check fails
                        // and the loop moves past the list.
                        if (childNodes[i] is Aspose.Words.Tables.Table table)
                        {
                            _adfDoc.Content.Add(_tableConverter.Convert(table, _propertyName));
                        }
                    }
                }
            }

            return _adfDoc;
        }

        public List<AdfMediaInfo> GetAdfMediaInfos()
        {
            return _paragraphConverter?.GetAdfMediaInfos();
        }

        public List<string> GetWarnings()
        {
            // Warnings is a dictionary, so one message per key is returned.
            return _tableConverter.Warnings.Values.ToList();
        }
    }
}
