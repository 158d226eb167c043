/// <summary>
/// Transform counterpart of TweenMaterial; only its trigger flags are used, by TweenMaterial.
/// </summary>
public class TweenTransform {
	/// <summary>
	/// Distinct bits, so a mask can select several events.
	/// </summary>
	[System.Flags]
	public enum TriggerEvent {
		START = 1,
		ON_TOUCH_DOWN = 2,
		ON_TOUCH_UP_AS_BUTTON = 4,
		ON_TOUCH_UP = 8,
		ON_TOUCH_EXIT = 16,
		ON_TRIGGER_ENTER = 32,
		ON_TRIGGER_EXIT = 64,
		ON_COLLISION_ENTER = 128,
		ON_COLLISION_EXIT = 256,
		ON_TOUCH_ENTER = 512
	}
}
