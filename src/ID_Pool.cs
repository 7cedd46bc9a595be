using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lane ids 0 to size - 1. allocateID hands out a free one at random, or -1 when none is free;
/// addID gives one back, never holding an id twice.
/// </summary>
public class ID_Pool
{
    private List<int> freeIDs;

    public ID_Pool(int size)
    {
        freeIDs = new List<int>();
        for (int i = 0; i < size; i++)
            freeIDs.Add(i);
    }

    public int allocateID()
    {
        if (freeIDs.Count == 0)
            return -1;
        int index = Random.Range(0, freeIDs.Count);
        int id = freeIDs[index];
        freeIDs.RemoveAt(index);
        return id;
    }

    public void addID(int id)
    {
        if (!freeIDs.Contains(id))
            freeIDs.Add(id);
    }
}
