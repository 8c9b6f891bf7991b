/// <summary>
/// Names the easing curves a tween can use, from linear to exponential ease-in.
/// </summary>
public enum EasingOption {
	Linear,
	OutCubic,
	Bounce,
	Elastic,
	OutBackCubic,
	ExpoEaseIn,
}
