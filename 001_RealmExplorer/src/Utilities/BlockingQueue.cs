using System.Collections.Generic;

namespace RealmExplorer.Utilities
{
  /// <summary>
  /// A queue shared between threads: Enqueue from any thread, Dequeue returns the oldest item or
  /// null at once when the queue is empty (the consumer polls).
  /// </summary>
  public class BlockingQueue<T> where T : class
  {
    private readonly Queue<T> queue = new Queue<T>();

    public void Enqueue(T item)
    {
      lock (queue)
      {
        queue.Enqueue(item);
      }
    }

    public T Dequeue()
    {
      lock (queue)
      {
        return queue.Count > 0 ? queue.Dequeue() : null;
      }
    }
  }
}
