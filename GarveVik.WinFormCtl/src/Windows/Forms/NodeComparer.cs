/*
 * Orders Node objects for an IComparer-based sort so that nodes sort by their path from the root.
 * Compare builds a separator-joined path for each node. It uses the values of the column set in
 * Field at SpanIndex and FieldIndex, or Sequence values when Field is null. PathCompare then walks
 * both paths segment by segment down to the shallower node's level. Each segment is compared by
 * data type, and SortState chooses the sign of the result.
 */
using System;
using System.Collections;

using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public class NodeComparer : IComparer
    {
        private const string pathSeperator = "/";
        private SortState sortState;
        private int spanIndex;
        private int columnHeaderFieldIndex;
        private ColumnHeaderField field;
        private Comparer comparer;

        public NodeComparer()
        {
            // Text segments are compared with culture-aware rules for the zh-CN culture rather
            // than the current one.
            comparer = new Comparer(new System.Globalization.CultureInfo("zh-CN", true));
        }

        public SortState SortState
        {
            get { return sortState; }
            set { sortState = value; }
        }

        public int SpanIndex
        {
            get { return spanIndex; }
            set { spanIndex = value; }
        }

        public int FieldIndex
        {
            get { return columnHeaderFieldIndex; }
            set { columnHeaderFieldIndex = value; }
        }

        public ColumnHeaderField Field
        {
            get { return field; }
            set { field = value; }
        }

        /// <summary>
        /// Stops at the smaller of the two levels, so a node and a descendant that agree on every
        /// shared segment compare as 0. Example: paths "5/" and "5/7/" with levels 0 and 1 compare
        /// only segment 0 and return 0.
        /// </summary>
        private int PathCompare(int levelX, int levelY, string pathX, string pathY, ControlDataType dataType)
        {
            if (levelX <= levelY)
            {
                return this.SwitchedPathCompare(levelX, pathX, pathY, dataType);
            }
            else
            {
                return this.SwitchedPathCompare(levelY, pathX, pathY, dataType);
            }
        }

        private int SwitchedPathCompare(int level, string pathX, string pathY, ControlDataType dataType)
        {
            int compared;
            string textX, textY;
            int factor;
            int result = 0;
            try
            {
                // Any SortState other than Ascending gives -1 and reverses every result.
                factor = sortState == SortState.Ascending ? 1 : -1;

                for (int i = 0; i <= level; i++)
                {
                    textX = pathX.Split(pathSeperator.ToCharArray())[i];
                    textY = pathY.Split(pathSeperator.ToCharArray())[i];

                    // Data types not listed here are not compared, so such segments count as
                    // equal.
                    switch (dataType)
                    {
                        case ControlDataType.Boolean:
                        case ControlDataType.Object:
                        case ControlDataType.Text:
                        case ControlDataType.LongText:
                            compared = comparer.Compare(textX, textY);
                            if (compared != 0)
                            {
                                return SwitchedPathCompareText(compared, factor, textX, textY);
                            }
                            break;
                        case ControlDataType.Date:
                            // Segments that both parse as dates are compared as DateTime values;
                            // otherwise both fall back to text comparison.
                            if (Microsoft.VisualBasic.Information.IsDate(textX) && Microsoft.VisualBasic.Information.IsDate(textY))
                            {
                                if (Convert.ToDateTime(textX) < Convert.ToDateTime(textY))
                                {
                                    return -1 * factor;
                                }
                                else if (Convert.ToDateTime(textX) == Convert.ToDateTime(textY))
                                {
                                    continue;
                                }
                                else
                                {
                                    return factor;
                                }
                            }
                            else
                            {
                                compared = comparer.Compare(textX, textY);
                                if (compared != 0)
                                {
                                    return SwitchedPathCompareText(compared, factor, textX, textY);
                                }
                            }
                            break;
                        case ControlDataType.Integer:
                        case ControlDataType.Decimal:
                            // Numeric comparison puts "9" before "10" in ascending order, where
                            // text comparison would put "10" first.
                            if (Microsoft.VisualBasic.Information.IsNumeric(textX) && Microsoft.VisualBasic.Information.IsNumeric(textY))
                            {
                                if (Convert.ToDecimal(textX) < Convert.ToDecimal(textY))
                                {
                                    return -1 * factor;
                                }
                                else if (Convert.ToDecimal(textX) == Convert.ToDecimal(textY))
                                {
                                    // The continue statement moves to the next segment, as the
                                    // break after the switch would.
                                    continue;
                                }
                                else
                                {
                                    return factor;
                                }
                            }
                            else
                            {
                                compared = comparer.Compare(textX, textY);
                                if (compared != 0)
                                {
                                    return SwitchedPathCompareText(compared, factor, textX, textY);
                                }
                            }
                            break;
                    }
                }
            }
            catch (InvalidCastException ex)
            {
                // Only InvalidCastException is caught. It is written to the console, and the
                // result is 0 because no differing segment was returned before it.
                Console.WriteLine(ex.Message + "\n" + ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// Empty segments sort before non-empty ones in ascending order and after them in
        /// descending order. When both or neither are empty, the culture comparison result is used
        /// with the factor applied. Callers only reach this method when that result is non-zero.
        /// </summary>
        private static int SwitchedPathCompareText(int comparedResult, int factor, string levelTextX, string levelTextY)
        {
            if (string.IsNullOrEmpty(levelTextX) && !string.IsNullOrEmpty(levelTextY))
            {
                return -1 * factor;
            }
            else if (!string.IsNullOrEmpty(levelTextX) && string.IsNullOrEmpty(levelTextY))
            {
                return 1 * factor;
            }
            else
            {
                return comparedResult * factor;
            }
        }

        public int Compare(object x, object y)
        {
            Node nodeX = x as Node;
            Node nodeY = y as Node;
            string pathX, pathY;
            int compared = 0;
            // A null or non-Node argument becomes null through the as cast and sorts before a Node
            // in ascending order. Two such arguments compare as equal.
            int factor = sortState == SortState.Ascending ? 1 : -1;
            if (nodeX == null && nodeY == null)
            {
                return 0;
            }
            else if (nodeX == null && nodeY != null)
            {
                return -1 * factor;
            }
            else if (nodeX != null && nodeY == null)
            {
                return 1 * factor;
            }
            if (field != null)
            {
                pathX = nodeX.GetFieldPath(pathSeperator, spanIndex, columnHeaderFieldIndex);
                pathY = nodeY.GetFieldPath(pathSeperator, spanIndex, columnHeaderFieldIndex);
                compared = PathCompare(nodeX.Level, nodeY.Level, pathX, pathY, field.DataType);
            }
            else
            {
                // Without a column, nodes keep their Sequence order at each level, compared as
                // integers.
                pathX = nodeX.GetSequencePath(pathSeperator);
                pathY = nodeY.GetSequencePath(pathSeperator);
                compared = PathCompare(nodeX.Level, nodeY.Level, pathX, pathY, ControlDataType.Integer);
            }
            return compared;
        }
    }
}
