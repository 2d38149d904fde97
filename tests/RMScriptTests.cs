using System.Collections.Generic;
using System.Linq;
using Xunit;

// Each test makes a map the way the start does and reads the engine stand-in's record.
public class RMScriptTests
{
	/// <summary>
	/// Returns RandomMap.Record itself, not a copy, so the list changes when the next Map call
	/// clears it.
	/// </summary>
	static List<string> Map(params string[] settings)
	{
		RandomMap.Record.Clear();
		Program.Main(settings);
		return RandomMap.Record;
	}

	/// <summary>
	/// Single also fails the test when no line, or more than one line, starts with start.
	/// </summary>
	static string Line(List<string> record, string start)
	{
		return record.Single(l => l.StartsWith(start));
	}

	[Fact]
	public void MainLaysOutTheWholeMap()
	{
		List<string> record = Map();

		Assert.Contains("SetMapSize 409 x 409", record);
		Assert.Equal(4, record.Count(l => l.StartsWith("Area Quest_Area_") && l.Contains("quest True")));
		Assert.DoesNotContain("water none", Line(record, "Area big lake:"));
		Assert.Contains("Place GoldMine [MineGold x1] for player 0 near 0.5,0.5: 12", record);
		Assert.Contains("Place StoneMine [MineStone x1] for player 0 near 0.5,0.5: 12", record);
		List<int> huntingAreas = Enumerable.Range(0, record.Count).Where(i => record[i].StartsWith("Area Greek hunting area:")).ToList();
		Assert.Equal(6 * 3 - 1, huntingAreas.Count);
		// Each hunting area's Build line must be followed at once by its herd line, as
		// GenericHuntingArea.Place logs the two in a row; herds hold 6 to 8 deer.
		Assert.All(huntingAreas, i => Assert.Matches(@"^Place herd \[Deer x[678]\] for player 0 in Greek hunting area: 1$", record[i + 1]));
		// 4 nuggets per player for an unset map size, times 2 players, gives 8.
		Assert.Contains("Place nugget [Nugget x1] for player 0 near 0.5,0.5: 8", record);
		Assert.Equal("SetStatusText \"\" 1", record.Last());
	}

	[Fact]
	public void TheChosenTerrainSetReachesTheMapWhole()
	{
		RMScript data = new RMScript();
		HashSet<string> seen = new HashSet<string>();
		// Between them, the thirty seeds must choose all three terrain sets, as checked at the
		// end.
		for (int seed = 1; seed <= 30; seed++)
		{
			List<string> record = Map("seed=" + seed);
			string mix = Line(record, "InitializeAsLandWithMix ").Split(' ')[1];
			KeyValuePair<string, TerrainData> set = data.terrainList.Single(t => t.Value.baseMix == mix);
			TerrainData terrain = set.Value;
			AnimalCollective animals = data.animalList[terrain.region];
			seen.Add(set.Key);

			Assert.Contains("water " + terrain.waterType + ",", Line(record, "Area big lake:"));
			Assert.Equal(12, record.Count(l => l.StartsWith("Area forest") && l.Contains("forest " + terrain.forestType + ",")));
			Assert.Contains("Place StragglerTree [" + terrain.stragglerTreeType + " x3]", Line(record, "Place StragglerTree"));
			Assert.Contains("Place fish [" + terrain.fishType + " x1, Resource_Fish x1]", Line(record, "Place fish "));
			Assert.Equal(17, record.Count(l => l.StartsWith("Place herd [" + animals.huntableType + " x")));
			// The character class [1-n] only holds while suggestedPredatorNum is a single digit.
			Assert.Matches(@"^Place predator \[" + animals.predatorType + " x[1-" + animals.suggestedPredatorNum + @"]\]", Line(record, "Place predator"));
			Assert.Equal(5, record.Count(l => l.StartsWith("Place dangerous [" + animals.dangerousType + " x" + animals.suggestedDangerousTypeNum + "]")));
		}
		Assert.Equal(3, seen.Count);
	}

	/// <summary>
	/// The level is clamped before the division, so 5 and 99 land on the lowest and highest of the
	/// five tiers.
	/// </summary>
	[Theory]
	[InlineData("27", 1, "180", "0.18", "0.15")]
	[InlineData("5", 0, "150", "0.18", "0.15")]
	[InlineData("99", 4, "700", "0.7", "0.7")]
	public void PlayerLevelSetsTheTierAndTheNuggetStats(string playerLevel, int tier, string hp, string meleeDps, string rangedDps)
	{
		List<string> record = Map("playerLevel=" + playerLevel);

		Assert.Contains("Effect \"Quest Var Set\" QVName=GT_PlayerTier Value=" + tier, record);
		// Field 0, 1 and 2 follow the order of ModifyProtoUnitFields.
		Assert.Contains("Effect \"Modify ProtoUnit\" PlayerID=0 ProtoUnit=Nugget Field=0 Delta=" + hp + " Relativity=Absolute", record);
		Assert.Contains("Effect \"Modify ProtoUnit\" PlayerID=0 ProtoUnit=Nugget Field=1 Delta=" + meleeDps + " Relativity=Absolute", record);
		Assert.Contains("Effect \"Modify ProtoUnit\" PlayerID=0 ProtoUnit=Nugget Field=2 Delta=" + rangedDps + " Relativity=Absolute", record);
	}

	/// <summary>
	/// With 2 players: Small gives 3 each, 6; large matches Large ignoring case, 5 each, 10; Huge
	/// is no known size and counts as Standard, 4 each, 8.
	/// </summary>
	[Theory]
	[InlineData("Small", 6)]
	[InlineData("large", 10)]
	[InlineData("Huge", 8)]
	public void NuggetCountFollowsMapSize(string mapSize, int count)
	{
		List<string> record = Map("mapSize=" + mapSize);

		Assert.Equal("Place nugget [Nugget x1] for player 0 near 0.5,0.5: " + count, Line(record, "Place nugget"));
	}

	[Fact]
	public void TriggerEffectsAddTheirNamedEffectsWithTheirValues()
	{
		RMScript script = new RMScript();
		RandomMap.Record.Clear();

		// Values are formatted in the invariant culture with no trailing zeros, so 10.0f is
		// expected as 10.
		script.TriggerEffect_AICreateDefendPlan(1, 2, "Defend", "0.5,0.5", 20.5f, 3, 10.0f);
		script.TriggerEffect_AttachEffect(7, "smoke");
		script.TriggerEffect_ArmyDeploy(1, 2, "Hoplite", "A", 3, "true");
		script.TriggerEffect_ModifyProtounit(1, "Hoplite", ModifyProtoUnitFields.HitPoints, 5.0f);
		script.TriggerEffect_ArmyMove(1, 2, "B", "false");
		// The extra event id adds an EventID value to the line; without it the line ends at
		// AttackMove.
		script.TriggerEffect_ArmyMove(1, 2, "B", "false", 1002);
		script.TriggerEffect_PlayerDestroyAllUnits(1);
		script.TriggerEffect_PlayerDestroyAllBuildings(1);

		Assert.Equal(new string[] {
			"Effect \"AI Create Defend Plan\" SrcArmy=1:2 PlanName=Defend Area=0.5,0.5 EngageRange=20.5 EvaluationFrequency=3 GatherDistance=10",
			"Effect \"Attach Effect\" SrcObject=7 Filename=smoke",
			"Effect \"Army Deploy\" SrcArmy=1:2 ProtoName=Hoplite Location=A Count=3 Heading=0 Clear=true",
			"Effect \"Modify ProtoUnit\" PlayerID=1 ProtoUnit=Hoplite Field=0 Delta=5 Relativity=Absolute",
			"Effect \"Army Move\" SrcArmy=1:2 DstPoint=B AttackMove=false",
			"Effect \"Army Move\" SrcArmy=1:2 DstPoint=B AttackMove=false EventID=1002",
			"Effect \"Player Destroy All Units\" Player=1",
			"Effect \"Player Destroy All Buildings\" Player=1" }, RandomMap.Record);
	}
}
