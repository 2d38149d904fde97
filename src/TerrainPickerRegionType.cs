// The region that a terrain set belongs to; its animals are kept per region.
public enum TerrainPickerRegionType
{
	Greek
}
