// One terrain set: the terrain mix and the types that the map is made of.
public class TerrainData
{
	public string baseMix;
	public string waterType;
	public string forestType;
	public string stragglerTreeType;
	public string fishType;
	public TerrainPickerRegionType region;
}
