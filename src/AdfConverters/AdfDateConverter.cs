/*
 * Writes a date node as day.month.four-digit-year text, reading its timestamp attribute as
 * milliseconds since the Unix epoch.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.InlineNodes;
using System;


namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters
{
    public class AdfDateConverter : IAdfNodeConverter
    {
        private AdfConverterFactory _parentFactory;
        public AdfDateConverter(AdfConverterFactory parentFactory) { _parentFactory = parentFactory; }
        public void Convert(AdfNode adfNode)
        {
            AdfDate adfDate = adfNode as AdfDate;
            if (adfDate is null)
                return;

            // long.Parse throws on a missing or non-numeric timestamp. The resulting offset is
            // UTC, so the day written is the UTC day rather than the local one.
            DateTimeOffset dateTime = DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(adfDate.Attributes.Timestamp));
            _parentFactory.DocumentBuilder.Write(dateTime.ToString("dd.MM.yyyy"));
        }
    }
}
