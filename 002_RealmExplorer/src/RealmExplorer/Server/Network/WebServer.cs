/*
 * Answers HTTP requests with a function supplied by the caller, which turns each request into a
 * string body. The constructor adds the URL prefixes and starts listening at once. Run starts a
 * thread-pool loop that waits for each request and passes it to another thread-pool item, which
 * writes the function's result as UTF-8 and then closes the response. Stop shuts the listener, and
 * that ends the loop.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;
using RealmExplorer.Utilities;

namespace RealmExplorer.Server.Network
{
	public class WebServer 
	{
		private readonly System.Func<HttpListenerRequest, string> _responderMethod;
		private readonly HttpListener _listener = new HttpListener();
		/// <summary>
		/// Throws ArgumentException when prefixes is null or empty, or when method is null.
		/// </summary>
		public WebServer(string[] prefixes, System.Func<HttpListenerRequest, string> method)
		{
			if (prefixes == null || prefixes.Length == 0)
				throw new System.ArgumentException("prefixes");
			if (method == null)
				throw new System.ArgumentException("method");
			foreach (var s in prefixes)
				_listener.Prefixes.Add(s);
			_responderMethod = method;
			_listener.Start();
		}
		
		/// <summary>
		/// Lets the handler come first, with any number of prefixes after it.
		/// </summary>
		public WebServer(Func<HttpListenerRequest, string> method, params string[] prefixes)
			: this(prefixes, method) { }
		
		public void Run()
		{
			// The accept loop runs off the caller's thread, so Run returns at once.
			ThreadPool.QueueUserWorkItem((o) =>
			                             {
			                             	try
			                             	{
			                             		while (_listener.IsListening)
			                             		{
			                             			// GetContext is called as the argument on the loop
			                             			// thread and blocks there until a request arrives.
			                             			// Only the response work moves to the new item, so a
			                             			// slow handler does not hold up accepting.
			                             			ThreadPool.QueueUserWorkItem((c) =>
			                             			                             {
			                             			                             	var ctx = c as HttpListenerContext;
			                             			                             	try
			                             			                             	{
			                             			                             		string rstr = _responderMethod(ctx.Request);
			                             			                             		byte[] buf = Encoding.UTF8.GetBytes(rstr);
			                             			                             		// The length comes from the encoded byte count, not
			                             			                             		// the string length, so the size is right for
			                             			                             		// non-ASCII text too.
			                             			                             		ctx.Response.ContentLength64 = buf.Length;
			                             			                             		ctx.Response.OutputStream.Write(buf, 0, buf.Length);
			                             			                             	}
			                             			                             	catch (Exception ex)
			                             			                             	{
			                             			                             		Logger.LogException(ex);
			                             			                             	}
			                             			                             	finally
			                             			                             	{
			                             			                             		// The stream is closed even when the handler throws,
			                             			                             		// which ends that response; the exception itself is
			                             			                             		// only logged.
			                             			                             		ctx.Response.OutputStream.Close();
			                             			                             	}
			                             			                             }, _listener.GetContext());
			                             			                             		                             			
			                             		}
			                             		
			                             	}
			                             	catch (Exception ex)
			                             	{
			                             		// After Stop, the blocked GetContext throws, so this
			                             		// logs the error and the loop thread ends.
			                             		Logger.LogException(ex);
			                             	}
			                             });
		}

		/// <summary>
		/// Close releases the listener, so this instance cannot be started again.
		/// </summary>
		public void Stop()
		{
			_listener.Stop();
			_listener.Close();
		}
	}
}
