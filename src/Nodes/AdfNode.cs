/*
 * Abstract base whose subclasses each supply the fixed JSON "type" string.
 */
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes
{
    public abstract class AdfNode
    {
        [JsonProperty("type")]
        public abstract string Type { get; }
    }
}
