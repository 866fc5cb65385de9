using Aspose.Words;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.IxtevoRtf
{
    /// <summary>
    /// Rich text settings applied to a document before it is saved.
    /// </summary>
    public static class RtfConverter
    {
        /// <summary>
        /// Sets the default font for the text that sets none; an empty name or a size of 0 leaves
        /// that part of the default as it is.
        /// </summary>
        public static void InitDefaultFonts(Document document, string defaultFontFamily, double defaultFontSize)
        {
            if (!string.IsNullOrEmpty(defaultFontFamily))
            {
                document.Styles.DefaultFont.Name = defaultFontFamily;
            }
            if (defaultFontSize > 0)
            {
                document.Styles.DefaultFont.Size = defaultFontSize;
            }
        }
    }
}
