/*
 * Writes a status node as bold, upper-cased text in square brackets, coloured by its colour
 * attribute, then clears font formatting. A text of "in progress" becomes "[IN PROGRESS]".
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.InlineNodes;
using System.Drawing;


namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters
{
    public class AdfStatusConverter : IAdfNodeConverter
    {
        private AdfConverterFactory _parentFactory;
        public AdfStatusConverter(AdfConverterFactory parentFactory) { _parentFactory = parentFactory; }
        public void Convert(AdfNode adfNode)
        {
            AdfStatus adfStatus = adfNode as AdfStatus;
            if (adfStatus is null)
                return;

            _parentFactory.DocumentBuilder.Font.Bold = true;
            // The colour name is matched exactly and case-sensitively, so "Red", an empty value or
            // a null value all fall through to black.
            _parentFactory.DocumentBuilder.Font.Color = GetStatusColor(adfStatus.Attributes.Color);
            _parentFactory.DocumentBuilder.Write($"[{adfStatus.Attributes.Text}]".ToUpper());
            _parentFactory.DocumentBuilder.Font.ClearFormatting();
        }

        /// <summary>
        /// Maps each of six colour names to a fixed hex value through ColorTranslator; any other
        /// value gives black.
        /// </summary>
        private Color GetStatusColor(string color)
        {
            switch (color)
            {
                case "neutral":
                    return ColorTranslator.FromHtml("#42526E");
                case "purple":
                    return ColorTranslator.FromHtml("#403294");
                case "blue":
                    return ColorTranslator.FromHtml("#0747A6");
                case "red":
                    return ColorTranslator.FromHtml("#BF2600");
                case "yellow":
                    return ColorTranslator.FromHtml("#e8ba02");
                case "green":
                    return ColorTranslator.FromHtml("#006644");
                default:
                    return Color.Black;
            }
        }
    }
}
