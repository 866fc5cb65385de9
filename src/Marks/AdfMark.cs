/*
 * Base of all marks; each subclass fixes its get-only JSON "type" name, which readers never set.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using Newtonsoft.Json;
using System;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Marks
{
    public abstract class AdfMark
    {
        [JsonProperty("type")]
        public abstract string Type { get; }
    }
}
