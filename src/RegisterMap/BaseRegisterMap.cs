/*
 * Keyed value store for subclasses, which decide how `GetValue` resolves a key. `AddValue` removes
 * any existing entry first, so adding an existing key replaces its value instead of throwing.
 */
#region Using Directives

using System.Collections.Generic;

#endregion

namespace RegisterMap
{
	public abstract class BaseRegisterMap<Type, Value>
	{
		#region Constructors

		protected BaseRegisterMap()
		{
		}
		#endregion

		#region Methods

		public abstract Value GetValue(Type key);
		#endregion

		#region Fields and Variables

		protected Dictionary<Type, Value> _dataDic = new Dictionary<Type, Value>();
		#endregion

		public void AddValue(Type key, Value value)
		{
			_dataDic.Remove(key);
			_dataDic.Add(key, value);
		}

		public void RemoveValue(Type key)
		{
			_dataDic.Remove(key);
		}

		public void ClearRegister()
		{
			_dataDic.Clear();
		}

		public bool CheckKeyExist(Type key)
		{
			return _dataDic.ContainsKey(key);
		}
	}
}
