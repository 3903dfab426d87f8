/*
 * Wraps a HashSet so each Contains, Add, Remove and Clear call runs under a lock on the inner set.
 * Each call is locked on its own, so a Contains followed by an Add is not one atomic step.
 */
using System.Collections.Generic;

namespace Util
{
    /// <summary>
    /// HashSetクラスのスレッドセーフ版.
    /// 処理中ロックをかけて排他的に読み書きできるようになっている。
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class LockHashSet<T>
    {
        /// <summary>
        /// The set is also the lock object and is never exposed, so only these methods lock on it.
        /// </summary>
        private readonly HashSet<T> _hashSet = new HashSet<T>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LockHashSet()
        {
        }

        public bool Contains(T value)
        {
            lock (_hashSet)
            {
                return _hashSet.Contains(value);
            }
        }

        public bool Remove(T value)
        {
            lock (_hashSet)
            {
                return _hashSet.Remove(value);
            }
        }

        public bool Add(T value)
        {
            lock (_hashSet)
            {
                return _hashSet.Add(value);
            }
        }

        public void Clear()
        {
            lock (_hashSet)
            {
                _hashSet.Clear();
            }
        }
    }
}
