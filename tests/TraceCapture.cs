/*
 * Captures Trace output as text: the constructor registers it as a listener, and Dispose removes
 * it, so a using block bounds the capture. Writes and reads lock the builder, since polling
 * threads may write while a test reads.
 */
using System.Diagnostics;
using System.Text;

namespace Brimerel.MIP.Platform.Container.Tests
{
    /// <summary>
    /// Collects what the platform writes through Trace while it is attached.
    /// </summary>
    internal sealed class TraceCapture : TraceListener
    {
        private readonly StringBuilder _text = new StringBuilder();

        public TraceCapture()
        {
            Trace.Listeners.Add(this);
        }

        public string Text
        {
            // Returns a copy, so a test scanning it sees no later writes.
            get { lock (this._text) { return this._text.ToString(); } }
        }

        public override void Write(string message)
        {
            lock (this._text) { this._text.Append(message); }
        }

        public override void WriteLine(string message)
        {
            lock (this._text) { this._text.AppendLine(message); }
        }

        protected override void Dispose(bool disposing)
        {
            Trace.Listeners.Remove(this);
            base.Dispose(disposing);
        }
    }
}
