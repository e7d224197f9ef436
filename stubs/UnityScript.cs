// Stand-in for UnityScript's Array: only the constructor the scripts call
namespace UnityScript.Lang {
	public class Array {
		public Array() { }
	}
}
