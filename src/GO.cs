using UnityEngine;
using System.Reflection;

/// <summary>
/// GameObject helpers: show or hide a whole hierarchy, destroy objects or children, and send
/// messages with several arguments by reflection.
/// </summary>
public static class GO {
	public static void visible(this GameObject go, bool v) {
		visible(go.transform, v);
	}

	/// <summary>
	/// Switches every Renderer and Collider of the hierarchy, inactive ones included, then sends
	/// "onVisible"(v) to the object itself.
	/// </summary>
	public static void visible(this Component c, bool v) {
		visibleRenderer(c, v);
		foreach (Collider col in c.GetComponentsInChildren<Collider>(true)) {
			col.enabled = v;
		}
		c.SendMessage("onVisible", v, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Switches every Renderer of the hierarchy only: no collider, no message.
	/// </summary>
	public static void visibleRenderer(Component c, bool v) {
		foreach (Renderer r in c.GetComponentsInChildren<Renderer>(true)) {
			r.enabled = v;
		}
	}

	/// <summary>
	/// Colliders stay as they are, so a button swapping its look stays touchable.
	/// </summary>
	public static void visibleWithOutCollider(Component c, bool v) {
		visibleRenderer(c, v);
	}

	public static void destroyGO(GameObject go) {
		Object.Destroy(go);
	}

	/// <summary>
	/// Destroys every child GameObject of c.transform; like any Destroy it takes effect later.
	/// </summary>
	public static void destroyChildren(Component c) {
		Transform t = c.transform;
		for (int i = t.childCount - 1; i >= 0; i--) {
			Object.Destroy(t.GetChild(i).gameObject);
		}
	}

	/// <summary>
	/// Calls the method on every MonoBehaviour of target's GameObject, whatever its visibility,
	/// with as many of args as it takes, so receivers may take (Touch) or (Touch, MonoBehaviour).
	/// </summary>
	public static void sendMessage(Component target, string method, params object[] args) {
		foreach (MonoBehaviour mb in target.GetComponents<MonoBehaviour>()) {
			invoke(mb, method, args);
		}
	}

	/// <summary>
	/// Like sendMessage, but to root and all its descendants, inactive ones included.
	/// </summary>
	public static void dispatchMessageToChildren(Component root, string method, params object[] args) {
		foreach (MonoBehaviour mb in root.GetComponentsInChildren<MonoBehaviour>(true)) {
			invoke(mb, method, args);
		}
	}

	/// <summary>
	/// The most derived declaration wins; among overloads there, the one taking the most of args.
	/// </summary>
	static void invoke(MonoBehaviour mb, string method, object[] args) {
		if (args == null) { args = new object[0]; }
		for (System.Type type = mb.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType) {
			MethodInfo best = null;
			foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (m.Name == method && fits(m.GetParameters(), args) && (best == null || m.GetParameters().Length > best.GetParameters().Length)) {
					best = m;
				}
			}
			if (best != null) {
				object[] a = new object[best.GetParameters().Length];
				System.Array.Copy(args, a, a.Length);
				best.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, a, null);
				return;
			}
		}
	}

	static bool fits(ParameterInfo[] ps, object[] args) {
		if (ps.Length > args.Length) { return false; }
		for (int i = 0; i < ps.Length; i++) {
			System.Type p = ps[i].ParameterType;
			if (args[i] == null ? p.IsValueType : !p.IsInstanceOfType(args[i])) { return false; }
		}
		return true;
	}
}
