/*
 * An inline text leaf whose formatting marks start as an empty list; RunConverter adds one mark
 * for each font style that is set on the run.
 */
using System.Collections.Generic;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Marks;
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.InlineNodes
{
    public class AdfText : AdfNode
    {
        public AdfText()
        {
            Marks = new List<AdfMark>();
        }

        public override string Type => "text";

        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("marks")]
        public List<AdfMark> Marks { get; set; }
    }
}
