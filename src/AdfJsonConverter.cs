/*
 * Reads ADF JSON into the typed node and mark classes; writing is not supported. ReadJson takes
 * the root object, picks a node class from its "type" value and fills it by reflection. Each
 * public property that has a JsonProperty attribute and a setter is looked up under that JSON
 * name. Arrays named "content" and "marks" are read recursively into node and mark lists in the
 * same way, so the whole tree is typed from its "type" strings. Other objects and arrays go to
 * plain Newtonsoft deserialization by the property's declared type.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Marks;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.ChildBlockNodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.InlineNodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.RootBlockNodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex
{
    public class AdfJsonConverter : JsonConverter
    {
        /// <summary>
        /// Claims every type, so the root handed to JsonConvert.DeserializeObject&lt;object&gt;
        /// with this converter is read by ReadJson.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return true;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JObject jObject = JObject.Load(reader);

            AdfNode adfObject = GetAdfNodeFromJObject(jObject);

            return ReadAdfObject(adfObject, jObject, serializer);
        }

        /// <summary>
        /// Fills a node or mark that already exists from its JSON object. A property is skipped
        /// when it has no JsonProperty attribute, no public setter or no key of exactly that
        /// case-sensitive name. A get-only Type is therefore never overwritten, and skipped
        /// properties keep their constructor values. Example: for {"type":"link","attrs":{...}} on
        /// an AdfLink, Type is skipped and attrs is deserialized as AdfLinkAttributes.
        /// </summary>
        private T ReadAdfObject<T>(T adfObject, JObject jObject, JsonSerializer serializer)
        {
            foreach (var property in adfObject.GetType().GetProperties())
            {
                object propertyValue;
                JsonPropertyAttribute attribute = property.GetCustomAttribute<JsonPropertyAttribute>();
                if (attribute == null)
                {
                    continue;
                }

                var setMethod = property.GetSetMethod();
                if (setMethod == null)
                {
                    continue;
                }

                var jsonPropertyName = attribute.PropertyName;
                if (!jObject.TryGetValue(jsonPropertyName, out var jsonValue))
                {
                    continue;
                }

                propertyValue = GetValueFromJsonProperty(serializer, property, jsonPropertyName, jsonValue);
                // The setter is called by reflection with the value as returned, so the value's
                // runtime type has to fit the property.
                setMethod.Invoke(adfObject, new object[] {propertyValue});
            }

            return adfObject;
        }

        /// <summary>
        /// Scalars come back as string, bool, double or long, and objects and arrays are built by
        /// the readers below. Null, date and any other token type give null.
        /// </summary>
        private object GetValueFromJsonProperty(JsonSerializer serializer, PropertyInfo property, string jsonPropertyName, JToken jsonValue)
        {
            switch (jsonValue.Type)
            {
                case JTokenType.Object:
                    if (jsonValue is JObject objectCollection)
                    {
                        return ReadObject(property, objectCollection, serializer);
                    }

                    break;
                case JTokenType.Array:
                    if (jsonValue is JArray arrayCollection)
                    {
                        return ReadList(arrayCollection, property, jsonPropertyName, serializer);
                    }

                    break;
                case JTokenType.String:
                    return jsonValue.Value<string>();
                case JTokenType.Boolean:
                    return jsonValue.Value<bool>();
                case JTokenType.Float:
                    return jsonValue.Value<double>();
                case JTokenType.Integer:
                    return jsonValue.Value<long>();
            }

            return null;
        }

        /// <summary>
        /// Deserializes by the property's declared type with JsonConvert's default settings.
        /// Neither this converter nor the passed serializer takes part, so attribute objects such
        /// as "attrs" are read as ordinary JSON.
        /// </summary>
        private object ReadObject(PropertyInfo property, JObject jObject, JsonSerializer serializer)
        {
            return JsonConvert.DeserializeObject(jObject.ToString(), property.PropertyType);
        }

        /// <summary>
        /// Dispatches on the JSON property name, not on the property's type. Only arrays named
        /// "content" or "marks" get type-based reading; any other array is deserialized to the
        /// declared type with default settings.
        /// </summary>
        private object ReadList(JArray collection, PropertyInfo property, string jsonPropertyName, JsonSerializer serializer)
        {
            if (jsonPropertyName == "content")
            {
                return ReadContent(collection, serializer);
            }

            if (jsonPropertyName == "marks")
            {
                return ReadMarks(collection, serializer);
            }

            return JsonConvert.DeserializeObject(collection.ToString(), property.PropertyType);
        }

        /// <summary>
        /// Builds one typed node per array element, recursing through ReadAdfObject so each node's
        /// own content is read the same way. Elements that are not objects, lack "type" or have an
        /// unknown type are dropped along with everything nested under them.
        /// </summary>
        private List<AdfNode> ReadContent(JArray contentCollection, JsonSerializer serializer)
        {
            var adfNodeCollection = new List<AdfNode>();

            foreach (var jObject in contentCollection)
            {
                if (!(jObject is JObject jsonNode))
                {
                    continue;
                }

                AdfNode adfObject = GetAdfNodeFromJObject(jsonNode);
                if (adfObject == null)
                {
                    continue;
                }

                adfNodeCollection.Add(ReadAdfObject(adfObject, jsonNode, serializer));
            }

            return adfNodeCollection;
        }

        /// <summary>
        /// Works like ReadContent, for marks: non-object elements and unknown mark types are left
        /// out of the returned list.
        /// </summary>
        private object ReadMarks(JArray marksCollection, JsonSerializer serializer)
        {
            var adfMarkCollection = new List<AdfMark>();

            foreach (var jObject in marksCollection)
            {
                if (!(jObject is JObject jsonMark))
                {
                    continue;
                }

                var adfMark = GetAdfMarkFromJObject(jsonMark);
                if (adfMark == null)
                {
                    continue;
                }

                adfMarkCollection.Add(ReadAdfObject(adfMark, jsonMark, serializer));
            }

            return adfMarkCollection;
        }

        /// <summary>
        /// Serializing with this converter attached throws NotSupportedException, because the
        /// converter only reads.
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns null when the object has no "type" key. Otherwise it returns whatever the type
        /// string maps to, which is also null for an unknown value.
        /// </summary>
        private AdfNode GetAdfNodeFromJObject(JObject jObject)
        {
            if (!jObject.TryGetValue("type", out var jToken))
            {
                return null;
            }

            return CreateAdfNodeByType(jToken.Value<string>());
        }

        private AdfMark GetAdfMarkFromJObject(JObject jObject)
        {
            if (!jObject.TryGetValue("type", out var jToken))
            {
                return null;
            }

            return CreateAdfMarkByType(jToken.Value<string>());
        }

        /// <summary>
        /// Maps an ADF type name to a new, empty node of the matching class. Names are matched
        /// exactly and case-sensitively, and any unlisted name gives null.
        /// </summary>
        private static AdfNode CreateAdfNodeByType(string type)
        {
            switch (type)
            {
                case "doc":
                    return new AdfDoc();
                case "blockCard":
                    return new AdfBlockCard();
                case "blockquote":
                    return new AdfBlockquote();
                case "bulletList":
                    return new AdfBulletList();
                case "codeBlock":
                    return new AdfCodeBlock();
                case "embedCard":
                    return new AdfEmbedCard();
                case "expand":
                    return new AdfExpand();
                case "heading":
                    return new AdfHeading();
                case "mediaGroup":
                    return new AdfMediaGroup();
                case "mediaSingle":
                    return new AdfMediaSingle();
                case "orderedList":
                    return new AdfOrderedList();
                case "panel":
                    return new AdfPanel();
                case "paragraph":
                    return new AdfParagraph();
                case "rule":
                    return new AdfRule();
                case "table":
                    return new AdfTable();
                case "listItem":
                    return new AdfListItem();
                case "media":
                    return new AdfMedia();
                case "tableCell":
                    return new AdfTableCell();
                case "tableHeader":
                    return new AdfTableHeader();
                case "tableRow":
                    return new AdfTableRow();
                case "date":
                    return new AdfDate();
                case "emoji":
                    return new AdfEmoji();
                case "hardBreak":
                    return new AdfHardBreak();
                case "inlineCard":
                    return new AdfInlineCard();
                case "mention":
                    return new AdfMention();
                case "status":
                    return new AdfStatus();
                case "text":
                    return new AdfText();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Mark counterpart of CreateAdfNodeByType: names are matched exactly and case-sensitively,
        /// and any unlisted name gives null.
        /// </summary>
        private static AdfMark CreateAdfMarkByType(string type)
        {
            switch (type)
            {
                case "code":
                    return new AdfCode();
                case "em":
                    return new AdfEm();
                case "link":
                    return new AdfLink();
                case "strike":
                    return new AdfStrike();
                case "strong":
                    return new AdfStrong();
                case "subsup":
                    return new AdfSubsup();
                case "textColor":
                    return new AdfTextColor();
                case "underline":
                    return new AdfUnderline();
                default:
                    return null;
            }
        }
    }
}
