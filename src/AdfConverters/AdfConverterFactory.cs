/*
 * Drives the conversion of a parsed ADF document into an Aspose.Words Document. It owns one
 * Document and one DocumentBuilder, and every registered converter gets this factory so that it
 * writes through the same builder and can hand child nodes back to Convert for recursive dispatch.
 * Because the builder is shared, its font, paragraph and list settings carry from one converter to
 * the next until one of them clears them. Call ConvertAdfDocument after construction to walk the
 * top-level nodes in order and get the filled Document.
 */
using Aspose.Words;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;
using Aspose.Words.Lists;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.ChildBlockNodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.InlineNodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.RootBlockNodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes;
using System;
using System.Collections.Generic;


namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters
{
    public class AdfConverterFactory
    {
        /// <summary>
        /// Maps the exact runtime type of a node to the converter instance that handles it. Each
        /// instance is created once here and reused for every node of that type.
        /// </summary>
        private Dictionary<Type, IAdfNodeConverter> _converters;
        private AdfDoc _adfDoc;
        public Document Document;
        public DocumentBuilder DocumentBuilder;
        /// <summary>
        /// Holds image bytes keyed by media id for the media converters; an id with no entry yields
        /// no image.
        /// </summary>
        public Dictionary<string, byte[]> ImagesByMediaId;

        public AdfConverterFactory(AdfDoc adfDoc, Dictionary<string, byte[]> imagesByMediaId)
        {
            _adfDoc = adfDoc;
            Document = new Document();
            DocumentBuilder = new DocumentBuilder(Document);
            ImagesByMediaId = imagesByMediaId;

            // Lookup is by exact type, so a subclass of a listed node type finds no converter.
            // Both list types share one converter, which checks which kind it got.
            _converters = new Dictionary<Type, IAdfNodeConverter>
            {
                { typeof(AdfParagraph), new AdfParagraphConverter(this) },
                { typeof(AdfText), new AdfTextConverter(this) },
                { typeof(AdfBulletList), new AdfListConverter(this) },
                { typeof(AdfOrderedList), new AdfListConverter(this) },
                { typeof(AdfTable), new AdfTableConverter(this) },
                { typeof(AdfMediaSingle), new AdfMediaSingleConverter(this) },
                { typeof(AdfMediaGroup), new AdfMediaGroupConverter(this) },
                { typeof(AdfHeading), new AdfHeadingConverter(this) },
                { typeof(AdfMention), new AdfMentionConverter(this) },
                { typeof(AdfEmoji), new AdfEmojiConverter(this) },
                { typeof(AdfCodeBlock), new AdfCodeBlockConverter(this) },
                { typeof(AdfStatus), new AdfStatusConverter(this) },
                { typeof(AdfExpand), new AdfExpandConverter(this) },
                { typeof(AdfDate), new AdfDateConverter(this) },
                { typeof(AdfBlockquote), new AdfBlockquoteConverter(this) },
                { typeof(AdfPanel), new AdfPanelConverter(this) },
                { typeof(AdfInlineCard), new AdfInlineCardConverter(this) },
                { typeof(AdfEmbedCard), new AdfEmbedCardConverter(this) },
                { typeof(AdfBlockCard), new AdfBlockCardConverter(this) },
                { typeof(AdfRule), new AdfRuleConverter(this) }
            };
        }

        /// <summary>
        /// Each call appends the top-level nodes to the same Document again, so a second call
        /// duplicates the content.
        /// </summary>
        public Document ConvertAdfDocument()
        {
            foreach (AdfNode adfNode in _adfDoc.Content)
            {
                Convert(adfNode);
            }
            
            return Document;
        }

        public void Convert(AdfNode adfNode)
        {
            // A node whose type has no entry is skipped silently, together with all of its
            // children.
            if (_converters.TryGetValue(adfNode.GetType(), out IAdfNodeConverter converter))
            {
                converter.Convert(adfNode);
            }
        }
    }
}
