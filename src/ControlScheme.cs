/// <summary>
/// The four on-screen control layouts. An unset setting reads as the zero value, SteeringLeft.
/// </summary>
public enum ControlScheme {
	SteeringLeft,
	SteeringRight,
	ArrowsLeft,
	ArrowsRight
}
