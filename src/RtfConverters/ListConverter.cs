/*
 * Builds a nested ADF bullet or ordered list from Word list paragraphs. Convert gathers the run of
 * consecutive list-item siblings and advances the caller's index over them. ConvertList walks that
 * flat run recursively, opening a sublist inside the current item when the level deepens and
 * returning when it rises. Each list's kind comes from the number style of the paragraph that
 * opens it.
 */
using Aspose.Words;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.ChildBlockNodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes;
using System.Collections.Generic;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.RtfConverters
{
    public class ListConverter
    {
        private ParagraphConverter _paragraphConverter;

        public ListConverter(ParagraphConverter paragraphConverter)
        {
            _paragraphConverter = paragraphConverter;
        }

        public AdfNode Convert(Paragraph paragraph, ref int i)
        {
            // A list that begins at a level above 0 gives a list of this one item, and the caller
            // goes on with the next paragraph.
            if (paragraph.ListFormat.ListLevelNumber > 0)
            {
                // single list item is actually a nested item
                var nestedList = GetAdfList(paragraph);
                int onlyListItem = 0;
                ConvertList(nestedList, new List<Paragraph> { paragraph }, ref onlyListItem);
                return nestedList;
            }

            var paragraphListItems = new List<Paragraph> { paragraph };

            // Every following sibling paragraph that is a list item joins the run, whatever list
            // or level it belongs to. i grows by one for each, so the caller resumes after the
            // last one.
            Paragraph successor = paragraph;
            while (successor != null)
            {
                successor = successor.NextSibling as Paragraph;
                if (successor == null || !successor.IsListItem)
                {
                    break;
                }
                i++;
                paragraphListItems.Add(successor);
            }

            var adfList = GetAdfList(paragraph);

            int nextListItem = 0;
            ConvertList(adfList, paragraphListItems, ref nextListItem);

            return adfList;
        }

        /// <summary>
        /// listItemIndex is shared across recursion levels, so after a nested call returns, the
        /// caller resumes at the first item the sublist did not take. Example: levels 0,1,1,0 give
        /// [item0 [item1, item2], item3]. Levels 0,2,1 put the level-2 item in a sublist and the
        /// level-1 item beside item0 at the top.
        /// </summary>
        private void ConvertList(AdfBlockNode parentList, List<Paragraph> listItems, ref int listItemIndex)
        {
            while (listItemIndex < listItems.Count)
            {
                Paragraph currentListItem = listItems[listItemIndex];
                Paragraph nextListItem = listItemIndex < listItems.Count - 1 ? listItems[listItemIndex + 1] : null;

                var adfListItem = new AdfListItem();
                adfListItem.Content.AddRange(_paragraphConverter.Convert(currentListItem));

                parentList.Content.Add(adfListItem);

                listItemIndex += 1;

                if (nextListItem == null)
                {
                    return;
                }

                if (nextListItem.ListFormat.ListLevelNumber > currentListItem.ListFormat.ListLevelNumber)
                {
                    var subList = GetAdfList(nextListItem);
                    adfListItem.Content.Add(subList);
                    ConvertList(subList, listItems, ref listItemIndex);
                }

                nextListItem = listItemIndex < listItems.Count ? listItems[listItemIndex] : null;
                if (nextListItem == null)
                {
                    return;
                }

                // A shallower item belongs to an outer list, so control returns to the caller,
                // which compares it with its own level.
                if (nextListItem.ListFormat.ListLevelNumber < currentListItem.ListFormat.ListLevelNumber)
                {
                    return;
                }
            }
        }

        private AdfBlockNode GetAdfList(Paragraph paragraph)
        {
            // Only the bullet number style gives a bullet list; every other style gives an ordered
            // list.
            if (paragraph.ListFormat.ListLevel.NumberStyle == Aspose.Words.NumberStyle.Bullet)
            {
                return new AdfBulletList();
            }

            return new AdfOrderedList();
        }
    }
}
