/*
 * Measures how long a using block takes: the stopwatch starts in the constructor, and Dispose
 * prints the message and the elapsed milliseconds to the console.
 */
using System;
using System.Diagnostics;

namespace Atom
{
   public class BlockTimer : IDisposable
   {
      string mMessage;
      Stopwatch mWatch;
      public BlockTimer(string message)
      {
         mMessage = message;
         (mWatch = new Stopwatch()).Start();
      }
      public void Dispose()
      {
         mWatch.Stop();
         Console.WriteLine("{0}: {1}ms", mMessage, mWatch.ElapsedMilliseconds);
      }
   }
}
