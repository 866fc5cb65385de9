/*
 * Holds the integer order value that AdfOrderedList serializes under "attrs".
 */
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes
{
    public class AdfOrderedListAttributes
    {
        [JsonProperty("order")]
        public int Order { get; set; }
    }
}
