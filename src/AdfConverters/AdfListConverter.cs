/*
 * Converts bullet and ordered lists, including nested ones, into Aspose.Words list paragraphs.
 * Convert starts at level 0 and hands off to the matching list method. Each list method applies a
 * new default list to the builder, converts its items, and then restores the list that was active
 * before. ConvertListItem recurses one level deeper into nested lists and sends every other child
 * to the factory, so paragraphs written there pick up the current list and level. After the
 * outermost list, numbering is removed so that the paragraphs that follow are plain.
 */
using Aspose.Words.Lists;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.ChildBlockNodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes;


namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters
{
    public class AdfListConverter : IAdfNodeConverter
    {
        private AdfConverterFactory _parentFactory;
        public AdfListConverter(AdfConverterFactory parentFactory) { _parentFactory = parentFactory; }
        public void Convert(AdfNode adfNode)
        {
            AdfOrderedList adfOrderedList = adfNode as AdfOrderedList;
            AdfBulletList adfBulletList = adfNode as AdfBulletList;

            // A node is at most one of the two types, so exactly one branch below runs; any other
            // node writes nothing.
            if (adfOrderedList is null && adfBulletList is null)
                return;

            int listLevel = 0;
            if (adfBulletList != null)
            {
                ConvertBulletList(adfBulletList, ref listLevel);
            }
            if (adfOrderedList != null)
            {
                ConvertOrderedList(adfOrderedList, ref listLevel);
            }
            // Ends list formatting so that later paragraphs written by other converters are not
            // list items.
            _parentFactory.DocumentBuilder.ListFormat.RemoveNumbers();
        }

        private void ConvertBulletList(AdfBulletList adfBulletList, ref int listLevel)
        {
            // Kept so that a nested list can hand the outer list back to the builder when it
            // finishes.
            List originalList = _parentFactory.DocumentBuilder.ListFormat.List;
            _parentFactory.DocumentBuilder.ListFormat.ApplyBulletDefault();
            _parentFactory.DocumentBuilder.ListFormat.ListLevelNumber = listLevel;

            // Only list item children are converted; children of any other type are skipped.
            foreach (var node in adfBulletList.Content)
            {
                AdfListItem nodeAdfListItem = node as AdfListItem;
                if (nodeAdfListItem != null)
                {
                    ConvertListItem(nodeAdfListItem, ref listLevel);
                }

            }
            _parentFactory.DocumentBuilder.ListFormat.List = originalList;
        }

        private void ConvertOrderedList(AdfOrderedList adfOrderedList, ref int listLevel)
        {
            List originalList = _parentFactory.DocumentBuilder.ListFormat.List;
            _parentFactory.DocumentBuilder.ListFormat.ApplyNumberDefault();
            _parentFactory.DocumentBuilder.ListFormat.ListLevelNumber = listLevel;

            foreach (var node in adfOrderedList.Content)
            {

                AdfListItem nodeAdfListItem = node as AdfListItem;
                if (nodeAdfListItem != null)
                {
                    ConvertListItem(nodeAdfListItem, ref listLevel);
                }


            }
            _parentFactory.DocumentBuilder.ListFormat.List = originalList;
        }

        private void ConvertListItem(AdfListItem adfListItem, ref int listLevel)
        {
            foreach (AdfNode adfListItemContent in adfListItem.Content)
            {
                AdfBulletList adfBulletList = adfListItemContent as AdfBulletList;
                if (adfBulletList != null)
                {
                    // listLevel is shared by ref. For a bullet item holding an ordered list, the
                    // nested list runs at level 1, and the level is then set back to 0 here,
                    // because the nested method restores the list object but not the level number.
                    listLevel += 1;
                    ConvertBulletList(adfBulletList, ref listLevel);
                    _parentFactory.DocumentBuilder.ListFormat.ListLevelNumber = --listLevel;
                    continue;
                }

                AdfOrderedList adfOrderedList = adfListItemContent as AdfOrderedList;
                if (adfOrderedList != null)
                {
                    listLevel += 1;
                    ConvertOrderedList(adfOrderedList, ref listLevel);
                    _parentFactory.DocumentBuilder.ListFormat.ListLevelNumber = --listLevel;
                    continue;
                }

                _parentFactory.Convert(adfListItemContent);

            }
        }
    }
}
