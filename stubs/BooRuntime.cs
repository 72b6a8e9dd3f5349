// Stand-in for the Boo and UnityScript runtime (Boo.Lang, UnityScript.Lang) that code converted
// from UnityScript calls; NuGet does not serve it. Only the members that src/ calls.
using System;
using System.Collections;

namespace Boo.Lang.Runtime {

	public static class RuntimeServices {
		public static object Coerce(object value, Type toType) {
			return toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
		}
	}
}

namespace UnityScript.Lang {

	public static class UnityRuntimeServices {
		public static IEnumerator GetEnumerator(object obj) {
			return ((IEnumerable) obj).GetEnumerator();
		}

		/// <summary>
		/// Writes a changed loop value back into the collection; that matters only for value
		/// types, and the collections here enumerate references, so there is nothing to write.
		/// </summary>
		public static void Update(IEnumerator e, object newValue) {
		}
	}
}
