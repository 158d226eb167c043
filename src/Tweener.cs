using System.Collections.Generic;

/// <summary>
/// Runs tweens on one clock. Each tween is registered under a key (its element unless one is
/// given, compared with Equals) so it can be replaced or dropped; update starts, advances and
/// finishes every tween and fires its callbacks.
/// </summary>
public class Tweener {
	private List<Tween> _tweens = new List<Tween>();

	public void addTween(Tween t) {
		addTween(keyOf(t), t);
	}

	public void addTween(object key, Tween t) {
		t._key = key;
		_tweens.Add(t);
	}

	/// <summary>
	/// Drops the tweens registered under the same key, then adds this one.
	/// </summary>
	public void addTweenRemoveLast(Tween t) {
		addTweenRemoveLast(keyOf(t), t);
	}

	public void addTweenRemoveLast(object key, Tween t) {
		removeByKey(key);
		addTween(key, t);
	}

	/// <summary>
	/// Silent: the removed tweens get no onComplete and their properties stay where they are.
	/// </summary>
	public void removeByKey(object key) {
		_tweens.RemoveAll(t => Equals(t._key, key));
	}

	/// <summary>
	/// Works on a snapshot, so callbacks may add or remove tweens; a tween removed meanwhile is
	/// skipped. Callbacks are read when they fire, so they may be set after adding.
	/// </summary>
	public void update(float dt) {
		foreach (Tween t in _tweens.ToArray()) {
			if (!_tweens.Contains(t)) { continue; }
			// A finished tween throws in animate, so one added again is just dropped.
			if (t._state == Tween.STATE.Finished) { _tweens.Remove(t); continue; }

			// start tests the time before animate advances it.
			if (t.start(dt) && t.onStart != null) { t.onStart(); }
			if (!_tweens.Contains(t)) { continue; }
			bool done = t.animate(dt);
			if (t.onUpdate != null) { t.onUpdate(); }
			// finished may keep the tween (a looping TweenLoop returns false).
			if (done && _tweens.Contains(t) && t.finished()) {
				_tweens.Remove(t);
				if (t.onComplete != null) { t.onComplete(); }
			}
		}
	}

	static object keyOf(Tween t) {
		return t._key != null ? t._key : t.element;
	}
}
