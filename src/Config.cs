/*
 * Singleton key-value store whose get methods unwrap stored Pair, LayerMask and Tag wrappers into
 * their payload before returning.
 */
using UnityEngine;
using System.Collections.Generic;

public class Config : MonoBehaviour {
	protected static Config _singleton = null;
	public static Config singleton { get { return _singleton; } }

	protected void Awake() {
		if (_singleton != null) { throw new System.Exception(); }
		_singleton = this;
	}


	public Dictionary<string, object> configs = new Dictionary<string, object>();

	public enum ValueTypeEnum {
		Bool,
		Int,
		Float,
		String,
		Color,
		Vector2,
		Vector3,
		Vector4,
		LayerMask,
		Tag,
		GameObject,
		Transform,
		MonoBehaviour,
		Rigidbody,
		Collider,
		AudioSource,
		Object
	}

	public class Pair {
		public ValueTypeEnum valueType;
		public Object obj;

		public Pair(ValueTypeEnum vt) {
			valueType = vt;
		}
	}

	public struct LayerMask {
		public int value;
		/// <summary>
		/// Turns a layer number into its bit: value 3 gives 1 &lt;&lt; 3 = 8.
		/// </summary>
		public int mask {
			get { return 1 << value; }
		}
	}

	public struct Tag {
		public string value;
	}



	public object get(string key, object default_value) {
		if (configs.ContainsKey(key)) {
			return _get(key);
		}
		return default_value;
	}

	/// <summary>
	/// Unlike the overload with a default, a missing key throws.
	/// </summary>
	public object get(string key) {
		if ( configs.ContainsKey(key) ) {
			return _get(key);
		}

		throw new System.Exception();
	}


	/// <summary>
	/// Pair yields its obj, LayerMask its mask bit, Tag its string; any other value is returned as
	/// stored. A missing key throws from the dictionary indexer.
	/// </summary>
	public object _get(string key) {
		object obj = configs[key];
		
		if ( obj is Pair ) {
			return (obj as Pair).obj;
		} else if ( obj is LayerMask ) {
			return ((LayerMask)obj).mask;
		} else if ( obj is Tag ) {
			return ((Tag)obj).value;
		}

		return obj;

	}

}
