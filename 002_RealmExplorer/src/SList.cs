/*
 * A growable list of value types backed by a public array, where count marks the used slots and
 * Lenght holds the array's capacity. Add doubles capacity when full, AddRange and CheckArray grow
 * to twice the count plus the incoming size, and AddSafe writes with no capacity check. As a
 * struct, copies share one array until one of them reallocates.
 */
using System;

//Simple list class for value types
public struct SList<T> where T : struct
{

    public T[] array;
    public Int32 count;
    public Int32 Lenght;

    public SList(int Capacity)
    {
        count = 0;
        array = new T[Capacity];
        Lenght = Capacity;
    }

    public T this[Int32 id]
    {
        get { return array[id]; }
        set { array[id] = value; }
    }

    public int Count { get { return count; } }
    /// <summary>
    /// Reports the item count, like Count, not the capacity in Lenght.
    /// </summary>
    public int Length { get { return count; } }

    public void Add(T value)
    {
        if (Lenght == count)
        {
            // Math.Max lets a zero-capacity list grow to 1 instead of staying at 0*2=0.
            int newLenght = Math.Max(count * 2, 1);
            T[] newarray = new T[newLenght];
            System.Array.Copy(array, 0, newarray, 0, count);
            array = newarray;
            Lenght = newLenght;
        }
        array[count++] = value;
    }
    
    /// <summary>
    /// Room must already exist, for example reserved by CheckArray; otherwise writing past the
    /// array throws IndexOutOfRangeException.
    /// </summary>
    public void AddSafe(T value)
    {
        array[count++] = value;
    }

    public void AddRange(T[] values)
    {
        int ValueLenght = values.Length;
        // Grows when the new items would fill or exceed capacity: capacity 8, count 3, adding 5
        // gives 0, so the new array holds 3*2+5=11.
        if (Lenght - (count + ValueLenght) <= 0)
        {
            T[] newarray = new T[count * 2 + ValueLenght];
            System.Array.Copy(array, 0, newarray, 0, count);
            array = newarray;
            Lenght = count * 2 + ValueLenght;
        }
        System.Array.Copy(values, 0, this.array, count, ValueLenght);
        count += ValueLenght;
    }

    public void AddRange(SList<T> values)
    {
        int ValueLenght = values.Length;
        if (Lenght - (count + ValueLenght) <= 0)
        {
            T[] newarray = new T[count * 2 + ValueLenght];
            System.Array.Copy(array, 0, newarray, 0, count);
            array = newarray;
            Lenght = count * 2 + ValueLenght;
        }
        System.Array.Copy(values.array, 0, this.array, count, ValueLenght);
        count += ValueLenght;
    }
    public void Set(T[] values)
    {
        // The given array itself becomes the storage, so writes through the indexer show in the
        // caller's array until a reallocation.
        array = values;
        Lenght = values.Length;
        count = Lenght;
    }

    public void Clear()
    {
        // Only the count resets; capacity and old elements stay in the array.
        count = 0;
    }

    public T[] ToArray()
    {
        // An empty list yields null, not an empty array.
        if (count == 0) return null;

        T[] a = new T[count];
        System.Array.Copy(array, a, count);
        return a;
    }

    public void CheckArray(int Size)
    {
        if (Lenght - (count + Size) <= 0)
        {
            T[] newarray = new T[count * 2 + Size];
            System.Array.Copy(array, 0, newarray, 0 ,count);
            array = newarray;
            Lenght = count * 2 + Size;
        }
    }
}
