/*
 * Mark whose JSON type name is "textColor". Its "attrs" object is read into AdfTextColorAttributes
 * by plain deserialization.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using Newtonsoft.Json;
using System;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Marks
{
    public class AdfTextColor : AdfMark
    {
        public override string Type => "textColor";
        [JsonProperty("attrs")]
        public AdfTextColorAttributes Attributes { get; set; }
    }
}
