/*
 * Wraps a Queue so each Enqueue, Dequeue, Clear and Any call runs under a lock on the inner queue,
 * for use from several threads.
 */
using System.Collections.Generic;

namespace Util
{
    /// <summary>
    /// Queueクラスのスレッドセーフ版
    /// 処理中ロックをかけて排他的に読み書きできるようになっている
    /// .Netの最新バージョンで実装されているので、将来は不要になると思われる
    /// https://docs.microsoft.com/ja-jp/dotnet/api/system.collections.concurrent.concurrentqueue-1
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class LockQueue<T> where T : class
    {
        private readonly Queue<T> _queue = new Queue<T>();

        public LockQueue()
        {

        }

        public void Enqueue(T value)
        {
            lock (_queue)
            {
                _queue.Enqueue(value);
            }
        }

        public T Dequeue()
        {
            lock (_queue)
            {
                // An empty queue gives null instead of throwing, which is why T is limited to
                // reference types. A queued null looks the same as an empty queue.
                if (_queue.Count <= 0) return null;
                return _queue.Dequeue();
            }
        }

        public void Clear()
        {
            lock (_queue)
            {
                _queue.Clear();
            }
        }

        /// <summary>
        /// The answer is only a snapshot: another thread may dequeue first, and a following Dequeue
        /// then returns null.
        /// </summary>
        public bool Any()
        {
            lock (_queue)
            {
                return _queue.Count > 0;
            }
        }
    }
}
