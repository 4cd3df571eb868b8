using System;
using System.ComponentModel;

namespace RealmExplorer.Server.API.Events
{
    public static class EventExtentions
    {
        /// <summary>
        /// Attach this extension method using the 'using' keyword and 
        /// this change will apply to any MulticastDelegate. Automatic marshaling
        /// for EventHandler subscribers is then possible without additional declarations.
        /// </summary>
        /// <param name="thisEvent">Any event</param>
        /// <param name="sender">The sender's object</param>
        /// <param name="e">The data passed</param>
        public static void Raise(this MulticastDelegate thisEvent, object sender, EventArgs e)
        {
            // One shared callback ends every background invocation, so each BeginInvoke is paired
            // with EndInvoke.
            AsyncCallback back = new AsyncCallback(EndAsynchronousEvent);
            Delegate[] subscribers = thisEvent.GetInvocationList();

            foreach (Delegate subscriber in subscribers)
            {
                // Only plain EventHandler subscribers are called; handlers of any other delegate
                // type are silently skipped.
                EventHandler synchronizer = subscriber as EventHandler;

                if (synchronizer != null)
                {
                    // Subscribers owned by an ISynchronizeInvoke object, such as a form, run on
                    // that object's thread.
                    ISynchronizeInvoke target = synchronizer.Target as ISynchronizeInvoke;

                    if (target != null)
                    {
                        target.BeginInvoke(synchronizer, new object[] { sender, e });
                    }
                    else
                    {
                        // Others run on a pool thread; the handler is passed as state so the
                        // callback can end it.
                        synchronizer.BeginInvoke(sender, e, back, synchronizer);
                    }
                }

            }
        }
        private static void EndAsynchronousEvent(IAsyncResult result)
        {
            try
            {
                ((EventHandler)result.AsyncState).EndInvoke(result);
            }
            catch (Exception)
            {
                // A subscriber's exception must not escape the pool thread callback.
            }
        }
    }
}
