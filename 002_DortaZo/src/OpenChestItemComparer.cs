/*
 * Orders change items for sorting. Null items come first, and pairs where either item is gold or
 * gems are ordered by the numeric value of their type. Any other pair compares as 0, e.g. two
 * GEMS_MONEY items.
 */
using System.Collections.Generic;
using UnityEngine;

internal class OpenChestItemComparer : IComparer<DortaZo.ChangeItem>
{
    public int Compare(DortaZo.ChangeItem x, DortaZo.ChangeItem y)
    {
        if(x == null && y == null)
        {
            return 0;
        }
        else if(x == null)
        {
            return -1;
        }
        else if (y == null)
        {
            return 1;
        }

        if(x.type == DortaZo.CHANGETYPE.GOLD || x.type == DortaZo.CHANGETYPE.GEMS
            || y.type == DortaZo.CHANGETYPE.GOLD || y.type == DortaZo.CHANGETYPE.GEMS)
        {
            // Casting to int compares the enum's underlying values, so the order follows those
            // values and not the names.
            int compareValue = ((int)x.type).CompareTo((int)y.type);
            if(compareValue > 0)
            {
                return 1;
            }
            else if(compareValue < 0)
            {
                return -1;
            }
        }

        return 0;
    }
}
