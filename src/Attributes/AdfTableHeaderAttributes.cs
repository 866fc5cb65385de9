/*
 * Same fields as the cell attributes, serialized under "attrs" by AdfTableHeader: background,
 * column and row spans, and a list of column widths.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes
{
    public class AdfTableHeaderAttributes
    {
        [JsonProperty("background")]
        public string Background { get; set; }

        [JsonProperty("colspan")]
        public int Colspan { get; set; }

        [JsonProperty("colwidth")]
        public List<int> Colwidth { get; set; }

        [JsonProperty("rowspan")]
        public int Rowspan { get; set; }
    }
}
