/*
 * Holds a WayInfo list in a serializable object, one public field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ListWrapper
{
    public List<WayInfo> myList;

    public ListWrapper(List<WayInfo> list)
    {
        // Keeps the caller's list reference itself, not a copy.
        myList = list;
    }
}
