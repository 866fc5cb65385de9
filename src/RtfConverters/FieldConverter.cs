/*
 * Turns a Word HYPERLINK field into an ADF text node that carries a link mark. It reads the
 * field's nodes from the caller's child list and moves the caller's index to the field's end.
 */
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
    public class FieldConverter
    {
        private RunConverter _runConverter;

        public FieldConverter(RunConverter runConverter)
        {
            _runConverter = runConverter;
        }

        /// <summary>
        /// Collects runs from i up to the FieldEnd, leaving i on the FieldEnd, or at Count if there
        /// is none. Only a field of exactly two runs, the code and the displayed text, is
        /// converted. Any other run count, code without HYPERLINK or no quoted target gives null,
        /// with i still advanced. Example: a code run of HYPERLINK "target" yields the href target.
        /// </summary>
        public AdfNode ConvertField(List<Aspose.Words.Node> childNodes, ref int i)
        {
            var fieldRuns = new List<Run>();
            while (i < childNodes.Count)
            {
                if (childNodes[i] is Run run)
                {
                    fieldRuns.Add(run);
                }
                if (childNodes[i] is FieldEnd)
                {
                    break;
                }
                i++;
            }

            if (fieldRuns.Count != 2)
            {
                return null;
            }

            var codeRun = fieldRuns[0];

            if (string.IsNullOrEmpty(codeRun.Text) || !codeRun.Text.Contains("HYPERLINK"))
            {
                return null;
            }

            var regex = new Regex("\"(.*?)\"");
            var href = regex.Match(codeRun.Text)?.Groups[1].Value;

            if (string.IsNullOrEmpty(href))
            {
                return null;
            }

            var displayRun = fieldRuns[1];
            var adfText = _runConverter.Convert(displayRun);
            adfText.Marks.Add(new AdfLink { Attributes = new AdfLinkAttributes { Href = href } });

            return adfText;
        }
    }
}
