/*
 * Builds an AdfTable from a source table, one AdfTableRow per row and one AdfTableCell per cell,
 * converting each cell's paragraphs through the shared ParagraphConverter and list paragraphs
 * through ListConverter. Nested tables are not converted; Warnings live for the converter's
 * lifetime, so one TableInTable entry covers all tables it converts.
 */
using System.Collections.Generic;
using System.Linq;
using Aspose.Words;
using Aspose.Words.Tables;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Enums;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.ChildBlockNodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.RtfConverters
{
    public class TableConverter
    {
        private ParagraphConverter _paragraphConverter;
        private ListConverter _listConverter;
        public Dictionary<JiraMarkupConverterWarningKey, string> Warnings { get; private set; }

        public TableConverter(ParagraphConverter paragraphConverter, ListConverter listConverter)
        {
            Warnings = new Dictionary<JiraMarkupConverterWarningKey, string>();
            _paragraphConverter = paragraphConverter;
            _listConverter = listConverter;
        }

        public AdfTable Convert(Table table, string propertyName)
        {
            var node = new AdfTable();

            foreach (var r in table.Rows.ToArray())
            {
                var jsonRow = new AdfTableRow();
                node.Content.Add(jsonRow);

                foreach (var c in r.Cells.ToArray())
                {
                    var jsonCell = new AdfTableCell();
                    jsonRow.Content.Add(jsonCell);

                    var nodes = c.ChildNodes.ToArray();
                    for (var i = 0; i < nodes.Length; i++)
                    {
                        if (nodes[i] is Paragraph p)
                        {
                            if (p.IsListItem)
                            {
                                // i is passed by reference, so ListConverter can move it; the
                                // nested-table check below then reads the node at whatever index i
                                // holds.
                                jsonCell.Content.Add(_listConverter.Convert(p, ref i));
                            }
                            else
                            {
                                jsonCell.Content.AddRange(_paragraphConverter.Convert(p));
                            }
                        }

                        // Only the first nested table adds a warning, since Dictionary.Add would
                        // throw on a repeated key; the message names propertyName.
                        if (nodes[i] is Table && !Warnings.ContainsKey(JiraMarkupConverterWarningKey.TableInTable))
                        {
                            Warnings.Add(JiraMarkupConverterWarningKey.TableInTable, $"_MESSAGE_|Synchronization_Warning_Rtf_TableInTable|{propertyName}");
                        }
                    }
                }
            }

            return node;
        }
    }
}
