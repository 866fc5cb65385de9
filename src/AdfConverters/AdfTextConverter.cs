/*
 * Converts one ADF text node: each mark is applied to the builder's live font, the text is written
 * plain or through AdfLinkConverterHelper when a link mark is present, and the font saved by
 * PushFont is restored after the text is written.
 */
using Aspose.Words;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Marks;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.InlineNodes;
using System.Drawing;


namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters
{
    /// <summary>
    /// Writes a text node with its marks; a link mark makes it a hyperlink. The marks end with the
    /// node, while the font set around it, by a heading or a panel, stays for the next node.
    /// </summary>
    public class AdfTextConverter : IAdfNodeConverter
    {
        private AdfConverterFactory _parentFactory;
        public AdfTextConverter(AdfConverterFactory parentFactory) { _parentFactory = parentFactory; }
        public void Convert(AdfNode adfNode)
        {
            AdfText adfText = adfNode as AdfText;
            if (adfText is null)
                return;

            // This is a reference to the live font, taken before PushFont; the marks below edit
            // it, while the pushed copy keeps the earlier font for PopFont.
            Font font = _parentFactory.DocumentBuilder.Font;
            _parentFactory.DocumentBuilder.PushFont();
            AdfLink adfLink = null;
            // Marks of any other type fall through the switch and change nothing.
            foreach (AdfMark mark in adfText.Marks)
            {
                switch (mark)
                {
                    case AdfStrong _:
                        font.Bold = true;
                        break;
                    case AdfEm _:
                        font.Italic = true;
                        break;
                    case AdfStrike _:
                        font.StrikeThrough = true;
                        break;
                    case AdfUnderline _:
                        font.Underline = Underline.Single;
                        break;
                    case AdfTextColor adfTextColor:
                        // The colour comes in an HTML form such as #ff0000, which FromHtml turns
                        // into red.
                        font.Color = ColorTranslator.FromHtml(adfTextColor.Attributes.Color);
                        break;
                    case AdfCode _:
                        // The same monospace font as the code block.
                        font.Name = "Courier New";
                        break;
                    case AdfSubsup adfSubsup:
                        // Both flags follow the one type, so sub also turns superscript off, and
                        // any other value turns both off.
                        font.Subscript = adfSubsup.Attributes.Type == "sub";
                        font.Superscript = adfSubsup.Attributes.Type == "sup";
                        break;
                    case AdfLink link:
                        // When there are several link marks, only the last one is kept.
                        adfLink = link;
                        break;
                }
            }

            if (adfLink != null)
            {
                AdfLinkConverterHelper.InsertLink(_parentFactory, adfText.Text, adfLink.Attributes.Href);
            }
            else
            {
                _parentFactory.DocumentBuilder.Write(adfText.Text);
            }
            _parentFactory.DocumentBuilder.PopFont();
        }
    }
}
