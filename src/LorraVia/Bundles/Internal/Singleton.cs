/*
 * Creates one T on the first read of Instance, then returns that same object on every later read.
 */
namespace LorraVia.Bundles.Internal {
	/// <summary>
	/// singleton.
	/// </summary>
	public class Singleton<T> : ISingleton where T : ISingleton, new() {
		/// <summary>
		/// Each closed type Singleton&lt;T&gt; has its own static field, so each T keeps a separate
		/// instance.
		/// </summary>
		private static T _instance;

		public static T Instance {
			get {
				if (_instance == null)
					_instance = new T();
				return _instance;
			}
		}

		public static T instance => Instance;
	}
}
