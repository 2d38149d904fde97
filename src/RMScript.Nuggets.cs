// The nuggets, placed last, around everything already on the map.
public partial class RMScript
{
	private void GenerateNuggets(string mapSize, Class playerClass, Class questTargets, Class cliffClass, bool inWater)
	{
		// Nuggets per non-gaia player; any size other than Small or Large counts as Standard.
		int perPlayer = 4;
		if (string.Compare(mapSize, "Small", true) == 0)
		{
			perPlayer = 3;
		}
		else if (string.Compare(mapSize, "Large", true) == 0)
		{
			perPlayer = 5;
		}

		ObjectDef nuggets = new ObjectDef("nugget");
		nuggets.AddItem(_gtNuggetUnit, 1, 0.0f);
		nuggets.SetMinDistance(0.0f);
		nuggets.SetMaxDistance(XFractionToMeters(0.5f));
		nuggets.AddConstraint(new ClassDistanceConstraint("nugget vs player", playerClass, 40.0f));
		nuggets.AddConstraint(new ClassDistanceConstraint("nugget vs quest target", questTargets, 15.0f));
		nuggets.AddConstraint(new ClassDistanceConstraint("nugget vs cliff", cliffClass, 10.0f));
		// In water they keep off the shore as avoidLand does, on land as avoidWater does.
		if (inWater)
		{
			nuggets.AddConstraint(new TerrainDistanceConstraint("nugget avoid land", "Land", true, 3.0f));
		}
		else
		{
			nuggets.AddConstraint(new TerrainDistanceConstraint("nugget avoid water", "Land", false, 10.0f));
		}
		nuggets.PlaceAtLoc(0, 0.5f, 0.5f, perPlayer * cNumberNonGaiaPlayers);
	}
}
