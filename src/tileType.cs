/// <summary>
/// Lists three floor tile kinds, valued 0, 1 and 2 by default.
/// </summary>
public enum tileType{
	FLOOR_0,
	FLOOR_1,
	FLOOR_2
}
