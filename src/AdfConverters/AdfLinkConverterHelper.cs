/*
 * Inserts a hyperlink in a fixed colour for the card converters, then clears all font formatting
 * so the colour does not leak into later text.
 */
using System.Drawing;


namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters
{
    public static class AdfLinkConverterHelper
    {
        public static void InsertLink(AdfConverterFactory parentFactory, string displayText, string url)
        {
            parentFactory.DocumentBuilder.Font.Color = ColorTranslator.FromHtml("#0066cc");
            // The false argument makes the target an external address rather than a bookmark.
            parentFactory.DocumentBuilder.InsertHyperlink(displayText, url, false);
            parentFactory.DocumentBuilder.Font.ClearFormatting();
        }
    }
}
