/// <summary>
/// Kinds of transition: position, rotation, color or scale.
/// </summary>
public enum TRANSITION_TYPE
{
	POSITION,
	ROTATION,
	COLOR,
	SCALE
}
