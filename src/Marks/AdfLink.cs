/*
 * Mark whose JSON type name is "link". Its "attrs" object is read into AdfLinkAttributes, where
 * FieldConverter puts the href.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using Newtonsoft.Json;
using System;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Marks
{
    public class AdfLink : AdfMark
    {
        public override string Type => "link";
        [JsonProperty("attrs")]
        public AdfLinkAttributes Attributes { get; set; }
    }
}
