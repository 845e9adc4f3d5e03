/*
 * Keeps one shared static table mapping string keys to integer values.
 */
using System.Collections.Generic;
using GarveVik.WinFormCtl.Shared.DataAccess;

class GlobalLookup
{
    internal static Dictionary<string,int> Entries;
}
