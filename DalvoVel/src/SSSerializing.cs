/*
 * Deserializes a BinaryFormatter object graph while reporting progress, by giving the formatter a
 * read-only wrapper stream that raises a percentage after its reads.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace DalvoVel
{
    public static class SSSerializing
    {
        /// <summary>
        /// Reads a binary-serialized object, reporting the percentage of the stream read as it goes.
        /// </summary>
        public static T Deserialize<T>(Stream TheStream, ProgressChangedEventHandler Progress)
        {
            BinaryFormatter b = new BinaryFormatter();
            return (T)b.Deserialize(new ProgressStream(TheStream, Progress));
        }

        private class ProgressStream : Stream
        {
            private readonly Stream _inner;
            private readonly ProgressChangedEventHandler _progress;
            /// <summary>
            /// -1 lies outside 0 to 100, so the first read that can measure progress always
            /// reports.
            /// </summary>
            private int _lastPercent = -1;

            public ProgressStream(Stream Inner, ProgressChangedEventHandler Progress)
            {
                _inner = Inner;
                _progress = Progress;
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                int read = _inner.Read(buffer, offset, count);
                // Needs a handler, a seekable inner stream and a nonzero length; otherwise reads
                // pass through with no report.
                if (_progress != null && _inner.CanSeek && _inner.Length > 0)
                {
                    // Measured from the inner stream's absolute position, so a stream not at its
                    // start begins above 0. The product is long arithmetic: for 1000 bytes, 250
                    // read gives 25.
                    int percent = (int)(100 * _inner.Position / _inner.Length);
                    // Reports only when the whole-number percent changes, so several small reads
                    // within one percent raise no event.
                    if (percent != _lastPercent)
                    {
                        _lastPercent = percent;
                        _progress(this, new ProgressChangedEventArgs(percent, null));
                    }
                }
                return read;
            }

            public override bool CanRead { get { return true; } }
            public override bool CanSeek { get { return _inner.CanSeek; } }
            public override bool CanWrite { get { return false; } }
            public override long Length { get { return _inner.Length; } }
            public override long Position { get { return _inner.Position; } set { _inner.Position = value; } }
            public override void Flush() { }
            public override long Seek(long offset, SeekOrigin origin) { return _inner.Seek(offset, origin); }
            /// <summary>
            /// The wrapper is read-only, so writing or resizing throws.
            /// </summary>
            public override void SetLength(long value) { throw new NotSupportedException(); }
            public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        }
    }
}
