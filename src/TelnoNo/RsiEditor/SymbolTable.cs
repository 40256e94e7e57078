/*
 * Holds a static map, shared process-wide, from string names to integer indexes.
 */
using System.Collections.Generic;
using System.Windows.Forms;

internal class SymbolTable
{
    internal static Dictionary<string, int> NameToIndex;
}
