using System.Reflection;

/// <summary>
/// Copies every instance field, public or not, from one object into another existing one, so
/// references to the target stay valid.
/// </summary>
public static class ObjectCopier {
	public static void copyField<T>(T from, T to) {
		if (from == null || to == null) { return; }
		// Only the types both objects share are copied, so from may be a base or the same type.
		for (System.Type type = from.GetType(); type != null; type = type.BaseType) {
			if (!type.IsInstanceOfType(to)) { continue; }
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				f.SetValue(to, f.GetValue(from));
			}
		}
	}
}
