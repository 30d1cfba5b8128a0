using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Base of the text-table loaders: each load begins, counts its rows and logs the count when it
/// finishes.
/// </summary>
public class CEnumerator
{
    protected int _iRows = 0;

    protected void _Begin()
    {
        _iRows = 0;
    }

    protected void _Running()
    {
        _iRows++;
    }

    /// <summary>
    /// Logs the loader that finished and how many rows it read.
    /// </summary>
    protected void _Success([CallerMemberName] string loader = "")
    {
        Debug.Log(loader + ": " + _iRows + " rows");
    }
}
