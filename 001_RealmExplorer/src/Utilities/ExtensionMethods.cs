/*
 * Splits a sequence lazily into consecutive lists of size items, with a shorter final list for any
 * remainder. For example, seven items split in threes give lists of 3, 3 and 1.
 */
using System;
using System.Collections.Generic;

namespace RealmExplorer.Utilities
{
  public static class ExtensionMethods
  {
    public static IEnumerable<IEnumerable<T>> Partition<T>(this IEnumerable<T> source, Int32 size)
    {
      List<T> partitions = new List<T>(size);
      int current = 0;
      foreach (T item in source)
      {
        partitions.Add(item);
        if (++current == size)
        {
          yield return partitions;
          partitions = new List<T>(size);
          current = 0;
        }
      }
      if (partitions.Count > 0)
      {
        yield return partitions;
      }
    }
  }
}
