/*
 * Holds the background, column and row spans and a list of column widths that AdfTableCell
 * serializes under "attrs".
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes
{
    public class AdfTableCellAttributes
    {
        [JsonProperty("background")]
        public string Background { get; set; }

        [JsonProperty("colspan")]
        public int Colspan { get; set; }

        /// <summary>
        /// TableConverter creates cells without attributes, so these stay unset there.
        /// </summary>
        [JsonProperty("colwidth")]
        public List<int> Colwidth { get; set; }

        [JsonProperty("rowspan")]
        public int Rowspan { get; set; }
    }
}
