/*
 * Writes a heading's children at a font size chosen from its level, then ends the paragraph. Only
 * the size changes; no heading style is applied.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes;


namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters
{
    public class AdfHeadingConverter : IAdfNodeConverter
    {
        private AdfConverterFactory _parentFactory;
        public AdfHeadingConverter(AdfConverterFactory parentFactory) { _parentFactory = parentFactory; }
        public void Convert(AdfNode adfNode)
        {
            AdfHeading adfHeading = adfNode as AdfHeading;
            if (adfHeading is null)
                return;
            
            foreach (AdfNode content in adfHeading.Content)
            {
                // Set again before each child because the ClearFormatting after the previous
                // child, or one inside a nested converter, resets the size.
                _parentFactory.DocumentBuilder.Font.Size = GetFontSizeFromHeadingLevel(adfHeading.Attributes.Level);
                _parentFactory.Convert(content);
                _parentFactory.DocumentBuilder.Font.ClearFormatting();
            }
            _parentFactory.DocumentBuilder.Writeln();
        }

        /// <summary>
        /// Levels 1 to 5 map to 24, 20, 16, 14 and 12 points; any other level, including 0 or 6,
        /// falls back to 11.
        /// </summary>
        private double GetFontSizeFromHeadingLevel(int level)
        {
            switch (level) 
            {
                case 1:
                    return 24;
                case 2: 
                    return 20;
                case 3:
                    return 16;
                case 4:
                    return 14;
                case 5:
                    return 12;
                default:
                    return 11;
            }
        }
    }
}
