/// <summary>
/// Way piece kinds, where Disable is -1 and the rest count up from 0.
/// </summary>
public enum way_mode
{
	Disable = -1,
	Cross,
	Road,
	Curve,
	Intersection,
	Start,
	End,
	Death,
}
