/*
 * Builds nodes from the class names used in tree data: each registered type is stored under its
 * short class name together with a constructor delegate, and CreateBehavior fills the table on
 * first use.
 */
using System;
using System.Collections.Generic;

namespace BT
{
    public static class BehaviorFactory {
        public static bool Initialized { get; private set; }
        
        public static Dictionary<string, Func<Behavior>> CreatorDictionary = new Dictionary<string, Func<Behavior>>();

        public static void Init()
        {
        	#region Basic
			Register<Root>();
			Register<MoveToTarget>();
			Register<PlayAnimation>();
			Register<SetBaseAnimation>();
			Register<Selector>();
			Register<RandomSelector>();
			Register<Sequence>();
			Register<Wait>();
			Register<WaitInfinite>();
			Register<WaitRandom>();
			Register<SetTransformParent>();
			Register<Dummy>();
			Register<CheckEvent>();
			Register<ClearEvent>();
			Register<CheckPhase>();
			Register<SetPhase>();
			Register<DebugPrint>();
			#endregion Basic
        }

        public static void Register<T>() where T : Behavior, new()
        {
            var className = typeof (T).Name;
            // Keys are typeof(T).Name without a namespace, and Dictionary.Add throws on a repeat,
            // so two types with one name, or a second Init call, throw.
            CreatorDictionary.Add(className, () => new T());
        }
        
        /// <summary>
        /// Lookup is case-sensitive and an unknown name returns null. Example: "Sequence" gives a
        /// new Sequence, while "sequence" gives null.
        /// </summary>
        public static Behavior CreateBehavior(string type)
        {
            if (!Initialized)
            {
                Init();
                Initialized = true;
            }

            Func<Behavior> creator;
            CreatorDictionary.TryGetValue(type, out creator);

            if (creator != null)
                return creator();

            return null;
        }
    }
}
