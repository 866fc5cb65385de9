using Aspose.Words;
using Aspose.Words.Fields;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Marks;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.InlineNodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.RtfConverters
{
    /// <summary>
    /// Rebuilds a hyperlink field as a text node carrying a link mark.
    /// </summary>
    public class FieldConverter
    {
        private RunConverter _runConverter;

        public FieldConverter(RunConverter runConverter)
        {
            _runConverter = runConverter;
        }

        /// <summary>
        /// Moves i up to the FieldEnd, so the caller resumes after the field. Only a field with
        /// exactly two runs, the code and the display text, is converted; any other field gives
        /// null.
        /// </summary>
        public AdfNode ConvertField(List<Aspose.Words.Node> childNodes, ref int i)
        {
            var nestedNodes = new List<Run>();
            while (i < childNodes.Count)
            {
                if (childNodes[i] is Run run)
                {
                    nestedNodes.Add(run);
                }
                if (childNodes[i] is FieldEnd)
                {
                    break;
                }
                i++;
            }

            if (nestedNodes.Count != 2)
            {
                return null;
            }

            var field = nestedNodes[0];

            if (string.IsNullOrEmpty(field.Text) || !field.Text.Contains("HYPERLINK"))
            {
                return null;
            }

            // Takes the first quoted part of the field code as the href, for example HYPERLINK "x"
            // gives x.
            var regex = new Regex("\"(.*?)\"");
            var href = regex.Match(field.Text)?.Groups[1].Value;

            if (string.IsNullOrEmpty(href))
            {
                return null;
            }

            var run1 = nestedNodes[1];
            var adfText = _runConverter.Convert(run1);
            // Only the display run's text and formatting are kept; the link is added as one more
            // mark.
            adfText.Marks.Add(new AdfLink { Attributes = new AdfLinkAttributes { Href = href } });

            return adfText;
        }
    }
}
