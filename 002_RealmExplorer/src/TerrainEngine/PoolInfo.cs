using System;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// A named pool of reusable IPoolable objects, kept per concrete type so that one pool can serve
/// several data types. Worker threads and the game thread share it, so every queue access is
/// locked and the counters are raised atomically here.
/// </summary>
public class PoolInfo
{
    public string Name;

    /// <summary>
    /// Objects made new, objects handed out again from the pool, objects given back to the pool.
    /// </summary>
    public int CreatedData;
    public int DequeueData;
    public int EnqueueData;

    private readonly Dictionary<Type, Queue<IPoolable>> Datas = new Dictionary<Type, Queue<IPoolable>>();

    public PoolInfo(string Name)
    {
        this.Name = Name;
    }

    /// <summary>
    /// Returns a pooled instance of exactly T when one was closed before, otherwise a new one; in
    /// both cases the instance is bound to this pool, so its Close gives it back here.
    /// </summary>
    public T GetData<T>() where T : IPoolable, new()
    {
        T Data = null;

        lock (Datas)
        {
            Queue<IPoolable> Queue;
            if (Datas.TryGetValue(typeof(T), out Queue) && Queue.Count > 0)
                Data = (T)Queue.Dequeue();
        }

        if (Data != null)
            Interlocked.Increment(ref DequeueData);
        else
        {
            Data = new T();
            Interlocked.Increment(ref CreatedData);
        }

        Data.SetPool(this);
        return Data;
    }

    /// <summary>
    /// Clears the object and queues it for the next GetData of its type.
    /// </summary>
    public void CloseData(IPoolable Data)
    {
        Data.Clear();

        lock (Datas)
        {
            Queue<IPoolable> Queue;
            if (!Datas.TryGetValue(Data.GetType(), out Queue))
            {
                Queue = new Queue<IPoolable>();
                Datas.Add(Data.GetType(), Queue);
            }
            Queue.Enqueue(Data);
        }

        Interlocked.Increment(ref EnqueueData);
    }

    /// <summary>
    /// Counts an object made outside GetData (e.g. every noise module).
    /// </summary>
    public void AddCreated()
    {
        Interlocked.Increment(ref CreatedData);
    }
}
