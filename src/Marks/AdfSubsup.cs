/*
 * Mark whose JSON type name is "subsup". Its "attrs" object is read into AdfSubSupAttributes by
 * plain deserialization.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using Newtonsoft.Json;
using System;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Marks
{
    public class AdfSubsup : AdfMark
    {
        public override string Type => "subsup";
        [JsonProperty("attrs")]
        public AdfSubSupAttributes Attributes { get; set; }
    }
}
