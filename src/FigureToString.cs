/*
 * Formats money figures with invariant comma grouping, whatever the machine's locale; 0 gives "0"
 * and -1500 gives "-1,500".
 */
using System;
using System.Globalization;
using UnityEngine;

[Serializable]
public class FigureToString : MonoBehaviour
{
    /// <summary>
    /// Inserts thousands commas: 75000 gives "75,000".
    /// </summary>
    public static string FigureInsertComma(int figure)
    {
        return figure.ToString("#,0", CultureInfo.InvariantCulture);
    }
}
