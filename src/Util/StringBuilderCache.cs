/*
 * Hands out StringBuilders wrapped in the disposable struct Inst and takes them back on Dispose,
 * keeping up to five emptied builders in a static queue for later Use calls. Length statistics
 * gathered in Clear set the starting capacity of new builders and appear in the debugger display.
 * A builder whose recorded peak passed 256 characters, or one returned while the queue is full, is
 * dropped and counted instead.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace zalvador.Util {
    /// <summary>
    /// Small pool of reusable StringBuilders.
    /// </summary>
    public static class StringBuilderCache {
        //used to retrieve some stats
        public static int MaxLength                                                                 { get; private set; }
        public static int TotalUses                                                                 { get; private set; }
        public static int TotalClears                                                               { get; private set; }
        public static int TotalSize                                                                 { get; private set; }
        public static int TotalReCached                                                             { get; private set; }
        public static int TotalOverflow                                                             { get; private set; }        // cache exhausted
        public static int TotalOverSize                                                             { get; private set; }        // too big to cache

        const int MAX_QUEUE_COUNT   = 5;

        /// We can pass less than max buffer length to queue the built cache item
        const int MAX_BUFFER_INITIAL_CAPACITY           = 256;

        /// Each buffer that gets re-queued can't grow too big
        const int MAX_REQUEUE_BUFFER_LENGTH             = 256;

        /// added to the average length for the next initial capacity
        const int INITIAL_BUFFER_CAPACITY_PLUS_ALPHA    = 10; 

        /// <summary>
        /// This is the starting capacity until a clear has been recorded; after that it follows the
        /// average cleared length plus ten.
        /// </summary>
        static int s_nextInitialCapacity                = 75;

        static readonly Queue<StringBuilder> s_cache = new Queue<StringBuilder>();

        public static Inst Use() => Inst.Create();

        [DebuggerDisplay("{ToDebuggerString()}")]
        public struct Inst : IDisposable {
            StringBuilder _value;
            public StringBuilder Value { get => _value; private set => _value = value; }

            public static Inst Create() {
                // A reused builder keeps whatever capacity it grew to. A new one starts at the
                // learned capacity, capped at 256, so the highest learned value of 266 still gives
                // 256.
                var sb = new Inst { Value = s_cache.Count > 0 ? s_cache.Dequeue() : new StringBuilder(Math.Min(s_nextInitialCapacity, MAX_BUFFER_INITIAL_CAPACITY)) };
                sb.Value.Length = 0;
                TotalUses++;
                return sb;
            }

            /// <summary>
            /// Longest length recorded by Clear and TrimEnd before they shorten the text. Dispose
            /// uses it to decide whether the builder may be re-queued.
            /// </summary>
            int _maxLength;

            public Inst Append(Inst arg0) {Value.Append(arg0.Value); return this;}
            public Inst Append(char arg0) {Value.Append(arg0); return this;}
            public Inst Append(string arg0) {Value.Append(arg0); return this;}
            public Inst Append(int arg0) {Value.Append(arg0); return this;}
            public Inst Append(uint arg0) {Value.Append(arg0); return this;}
            public Inst Append(short arg0) {Value.Append(arg0); return this;}
            public Inst Append(ushort arg0) {Value.Append(arg0); return this;}
            public Inst AppendFormat(string format, object arg0) { Value.AppendFormat(format, arg0); return this; }
            public Inst AppendFormat(string format, object arg0, object arg1) { Value.AppendFormat(format, arg0, arg1); return this; }
            public Inst AppendFormat(string format, object arg0, object arg1, object arg2) { Value.AppendFormat(format, arg0, arg1, arg2); return this; }
            public Inst AppendFormat(string format, params object[] args) { Value.AppendFormat(format, args); return this; }

            public int Length => Value.Length;

            /// <summary>
            /// Only non-empty clears of at most 256 characters feed the statistics. Example: clears
            /// of 40 and 60 characters give TotalSize 100 and TotalClears 2, so the next new
            /// builder starts at 100 / 2 + 10 = 60.
            /// </summary>
            public void Clear() {
                if (Value != null && Value.Length > 0) {
                    if (Value.Length <= MAX_REQUEUE_BUFFER_LENGTH) {
                        TotalSize += Value.Length;
                        TotalClears++;
                        if (Value.Length > MaxLength) MaxLength = Value.Length;
                        s_nextInitialCapacity = TotalSize / TotalClears + INITIAL_BUFFER_CAPACITY_PLUS_ALPHA;
                    }
                    _maxLength = Math.Max(_maxLength, Value.Length);
                    Value.Length = 0;
                }
            }

            /// <summary>
            /// Negative indexes count from the end, and an out-of-range index gives '\0' instead of
            /// throwing. For "abc", [1] is 'b', [-1] is 'c', and both [3] and [-4] are '\0'.
            /// </summary>
            public char this[int index] {
                get {
                    if (index >= Value.Length || -index > Value.Length)
                        return (char)0;
                    return index < 0 ? Value[Value.Length + index] : Value[index];
                }
            }

            public char Tail(int index = 1) => Value.Tail(index);

            /// <summary>
            /// Walks back to the last non-whitespace character and cuts the length there, so "ab  "
            /// becomes "ab" and all-whitespace text becomes empty. The peak is recorded first so
            /// trimming cannot hide a large buffer from Dispose.
            /// </summary>
            public Inst TrimEnd() {
                if (Value.Length == 0)
                    return this;
                _maxLength = Math.Max(_maxLength, Value.Length);
                var i = Value.Length - 1;
                for (; i >= 0; i--) {
                    if (!char.IsWhiteSpace(Value[i]))
                        break;
                }
                if (i < Value.Length - 1)
                    Value.Length = i + 1;
                return this;
            }

            public override string ToString() => Value?.ToString() ?? "";

            public string ToDebuggerString() {
                return $"Uses={TotalUses} cchcnt={s_cache.Count} maxlen={MaxLength}" +
                    $"{(TotalOverflow == 0 ? "" : "*ovrflw=" + TotalOverflow)}" +
                    $"{(TotalOverSize == 0 ? "" : " *ovrsiz=" + TotalOverSize)}" +
                    $" nxtinicap={s_nextInitialCapacity} txt={Value}";
            }

            /// <summary>
            /// A default Inst with no builder does nothing. Otherwise Clear records and empties the
            /// text, and the builder is dropped if its peak passed 256 or five builders are already
            /// queued.
            /// </summary>
            public void Dispose() {
                if (Value == null)
                    return;
                Clear();
                if (_maxLength > MAX_REQUEUE_BUFFER_LENGTH) {
                    TotalOverSize++;
                    return;
                }
                if (s_cache.Count >= MAX_QUEUE_COUNT) {
                    TotalOverflow++;
                    return;
                }
                // at this point buffer is empty and less than max capacity, queue it
                TotalReCached++;
                s_cache.Enqueue(Value);
            }
        }
    }
}
