// The terrain sets and their region's animals, and GetTerrain, which takes one set into the
// fields that Main reads.
public partial class RMScript
{
	/// <summary>
	/// Filled by GetTerrain from one terrain set and from the animals of that set's region; they
	/// hold nothing until it runs.
	/// </summary>
	private string baseMix;
	private string waterType;
	private string forestType;
	private string stragglerTreeType;
	private string fishType;
	private TerrainPickerRegionType region;
	private string huntableType;
	private string predatorType;
	private string dangerousType;
	private int suggestedPredatorNum;
	private int suggestedDangerousTypeNum;

	public RMScript()
	{
		// Each set needs a baseMix that no other set uses, since the tests find the chosen set
		// again from the mix the map is initialised with.
		terrainList.Add("Greek Isles", new TerrainData { baseMix = "GreekIslesGrass", waterType = "GreekIslesSea", forestType = "ForestOlive",
			stragglerTreeType = "TreeOlive", fishType = "Resource_Mahi", region = TerrainPickerRegionType.Greek });
		terrainList.Add("Greek Coast", new TerrainData { baseMix = "GreekCoastSand", waterType = "GreekCoastShallows", forestType = "ForestPine",
			stragglerTreeType = "TreePine", fishType = "Resource_Tuna", region = TerrainPickerRegionType.Greek });
		terrainList.Add("Greek Rocky", new TerrainData { baseMix = "GreekRockyDirt", waterType = "GreekRockyLake", forestType = "ForestCypress",
			stragglerTreeType = "TreeCypress", fishType = "Resource_Perch", region = TerrainPickerRegionType.Greek });

		// Every region named by a set needs an entry here, because GetTerrain looks up its animals
		// by the set's region.
		animalList.Add(TerrainPickerRegionType.Greek, new AnimalCollective { huntableType = "Deer", predatorType = "Wolf", dangerousType = "Bear",
			suggestedPredatorNum = 3, suggestedDangerousTypeNum = 2 });
	}

	/// <summary>
	/// The name must be a key of terrainList. The animal fields come from the region, not the set,
	/// so all three Greek sets get Deer, Wolf and Bear.
	/// </summary>
	private void GetTerrain(string name)
	{
		TerrainData terrain = terrainList[name];
		baseMix = terrain.baseMix;
		waterType = terrain.waterType;
		forestType = terrain.forestType;
		stragglerTreeType = terrain.stragglerTreeType;
		fishType = terrain.fishType;
		region = terrain.region;

		AnimalCollective animals = animalList[region];
		huntableType = animals.huntableType;
		predatorType = animals.predatorType;
		dangerousType = animals.dangerousType;
		suggestedPredatorNum = animals.suggestedPredatorNum;
		suggestedDangerousTypeNum = animals.suggestedDangerousTypeNum;
	}
}
