/*
 * Writes the text of a code block's first child, when that child is a text node, as numbered lines
 * in a monospace font, then clears all font formatting.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.InlineNodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes;
using System.Linq;


namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters
{
    public class AdfCodeBlockConverter : IAdfNodeConverter
    {
        private AdfConverterFactory _parentFactory;
        public AdfCodeBlockConverter(AdfConverterFactory parentFactory) { _parentFactory = parentFactory; }
        public void Convert(AdfNode adfNode)
        {
            AdfCodeBlock adfCodeBlock = adfNode as AdfCodeBlock;
            if (adfCodeBlock is null)
                return;

            AdfText adfText =  adfCodeBlock.Content.FirstOrDefault() as AdfText;
            if (adfText is null)
                return;

            string[] lines = adfText.Text.Split('\n');
            if (!lines.Any())
                return;

            int lineNumberPadWidth = lines.Length.ToString().Length;
            // Set once for every line. The ClearFormatting after the loop also drops any other
            // font settings the builder carried in from earlier nodes.
            _parentFactory.DocumentBuilder.Font.Name = "Courier New";

            // Counts from 1 for display, so the array is read at i - 1, and each line ends its own
            // paragraph through Writeln.
            for (int i = 1; i <= lines.Length; i++)
            {
                _parentFactory.DocumentBuilder.Write(i.ToString().PadLeft(lineNumberPadWidth));
                _parentFactory.DocumentBuilder.Write("\t");
                _parentFactory.DocumentBuilder.Write(lines[i -1]);
                _parentFactory.DocumentBuilder.Writeln();
            }
            _parentFactory.DocumentBuilder.Font.ClearFormatting();
        }
    }
}
