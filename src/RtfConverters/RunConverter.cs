/*
 * Maps one text run to an AdfText, copying its text and adding a mark for each of italic,
 * strikethrough, bold, underline and non-black color, in that order.
 */
using Aspose.Words;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Marks;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.InlineNodes;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.RtfConverters
{
    public class RunConverter
    {
        public AdfText Convert(Run run)
        {
            var node = new AdfText();
            node.Text = run.Text;

            if (run.Font.Italic)
            {
                node.Marks.Add(new AdfEm());
            }

            if (run.Font.StrikeThrough)
            {
                node.Marks.Add(new AdfStrike());
            }

            if (run.Font.Bold)
            {
                node.Marks.Add(new AdfStrong());
            }

            // Any underline style other than None, such as double or dotted, maps to the same
            // single underline mark.
            if (!run.Font.Underline.Equals(Underline.None))
            {
                node.Marks.Add(new AdfUnderline());
            }

            // Any color with R, G and B all zero counts as default and gets no mark, and alpha is
            // ignored; e.g. R=255, G=0, B=0 gives "#FF0000".
            if (!IsDefaultColor(run.Font.Color))
            {
                node.Marks.Add(new AdfTextColor() { Attributes = new AdfTextColorAttributes() { Color = HexConverter(run.Font.Color) } });
            }

            return node;
        }

        private bool IsDefaultColor(System.Drawing.Color c)
        {
            return c.R == 0 && c.G == 0 && c.B == 0;
        }

        private string HexConverter(System.Drawing.Color c)
        {
            return "#" + c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2");
        }
    }
}
