using System;
using System.Collections.Generic;

namespace Atom
{
	public class LogRemoting : MarshalByRefObject
	{
		public delegate void Handler(string color, string app, string msg);
		static Handler ca;
		public static event Handler Handlers
		{
			// Lock-free subscription: the combined delegate is published with CompareExchange and
			// rebuilt if another thread changed ca in between.
			add { Handler h_, h; do { h = ca; h_ = (Handler)Delegate.Combine(h, value); } while (System.Threading.Interlocked.CompareExchange(ref ca, h_, h) != h); }
			remove { Handler h_, h; do { h = ca; h_ = (Handler)Delegate.Remove(h, value); } while (System.Threading.Interlocked.CompareExchange(ref ca, h_, h) != h); }
		}

		public void DoLog(string color, string app, string message)
		{
			// Copied to a local so a concurrent unsubscribe cannot null the delegate between the
			// check and the call.
			var h = ca;
			if (h != null) h(color, app, message);
		}

	}

	public static class Log
	{
		static LogRemoting mRemote;
		static System.Runtime.Remoting.Channels.Tcp.TcpChannel mChannel;

		public static void Write(string fmt, params object[] obj)
		{
			var str = string.Format(fmt, obj);
			if (Timestamp)
				str = DateTime.Now.ToString("HH:mm:ss ") + str;
			// At most two attempts: a failed call unregisters the channel and drops the proxy so
			// the second attempt rebuilds both; if that one fails too, the message is lost.
			for (int i = 0; i < 2; ++i)
			{
				try { GetRemote().DoLog(Color, Appname, str); }
				catch (Exception)
				{
					try { if (mChannel != null) System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(mChannel); }
					catch (Exception) { }
					mRemote = null;
					continue;
				}
				break;
			}
		}

		public static void WriteColor(string color, string fmt, params object[] obj)
		{
			// Color goes back to White afterwards, not to its previous value.
			Color = color;
			Write(fmt, obj);
			Color = "White";
		}

		public static void WriteColorAppname(string color, string appname, string fmt, params object[] obj)
		{
			var old = Appname;
			Appname = appname; Color = color;
			Write(fmt, obj);
			Color = "White";
			Appname = old;
		}


		static LogRemoting GetRemote()
		{
			if (mRemote == null)
			{
				System.Threading.Mutex mut = null;
				try {
				mut = System.Threading.Mutex.OpenExisting("LogRemoting"); }
				catch (Exception) { }
				// No mutex to open means the logger is taken as not running, so it is started
				// before connecting.
				if ( mut == null)
					System.Diagnostics.Process.Start("logger.exe");
				else
					mut.Close();

				// get a local tcp channel and register it with our remoting
				mChannel = new System.Runtime.Remoting.Channels.Tcp.TcpChannel();
				System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(mChannel, false);

				// ask the framework to resolve our url into a LogRemoting proxy for us to call
				mRemote = (LogRemoting)Activator.GetObject(
					typeof(LogRemoting),
					"tcp://localhost:8080/LogRemoting");
			}
			return mRemote;

		}

		public static string Color { get; set; }
		public static string Appname { get; set; }
		public static bool Timestamp { get; set; }


		static Log()
		{
			Color = "White";
			Appname = "Log";
			Timestamp = false;
		}
	}
}
