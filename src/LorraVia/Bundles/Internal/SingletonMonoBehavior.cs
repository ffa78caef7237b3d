using UnityEngine;

namespace LorraVia.Bundles.Internal {
	/// <summary>
	/// singleton mono behavior.
	/// </summary>
	public class SingletonMonoBehavior<T> : MonoBehaviour where T : MonoBehaviour {
		/// <summary>
		/// Each closed generic type, such as SingletonMonoBehavior&lt;CoDelegator&gt;, has its own
		/// static field.
		/// </summary>
		private static T _Instance;

		/// <summary>
		/// getter to the unique instance of singleton
		/// </summary>
		public static T Instance {
			get {
				if (_Instance == null)
					_Instance = new GameObject(typeof(T).Name).AddComponent<T>();
				return _Instance;
			}
		}

		/// <summary>
		/// Protected virtual, so subclasses override it rather than hiding it.
		/// </summary>
		protected virtual void Awake() {
			if (_Instance == null)
				_Instance = this as T;
        }
    }
}
