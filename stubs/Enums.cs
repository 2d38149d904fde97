// Stands in for the game engine's map API: the enums that the script uses.
public enum ElevationType
{
	ElevationBottom
}

public enum ModifyProtoUnitFields
{
	HitPoints,
	MeleeDPS,
	RangedDPS
}
