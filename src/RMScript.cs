/*
 * Builds a random map for a water map type: Main sizes the map from a per-player tile budget,
 * picks a base terrain and lighting at random, places players in a circle, and carves four fixed
 * quest areas. It then adds a lake, hills and forests, and places mines, huntables, predators,
 * dangerous creatures, berries, straggler trees, fish and nuggets. The constraints built early in
 * Main are shared by many later placements, so their distances shape the whole map. The many
 * TriggerEffect_* wrappers each append one named trigger effect and then fill its parameters in a
 * fixed order. The GT and tech tables are fields on the shared partial class RMScript.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public partial class RMScript : RandomMap
{
    public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData>();
    public Dictionary<TerrainPickerRegionType, AnimalCollective> animalList = new Dictionary<TerrainPickerRegionType, AnimalCollective>();

	private Class playerGroupingClass = new Class("player Grouping");

	private string m_PopupTextResourceBonus = "{61954}";

	/// <summary>
	/// Starting value only: Main may overwrite it with "Greek Coast" or "Greek Rocky" depending on
	/// a random roll before the terrain is loaded.
	/// </summary>
	private string m_DefaultTerrain = "Greek Isles";
	/// <summary>
	/// Default used when the "mapSize" variable is absent; Main compares it to "Small" and "Large"
	/// without regard to case.
	/// </summary>
	private string m_MapSize = "Standard";
	private string m_MapType = "water";
    /// <summary>
    /// Total tile budget from which Main derives the square map's side length. The S and L variants
    /// replace it for Small and Large maps.
    /// </summary>
    private int m_PlayerTiles = 42000;
    private int m_PlayerTilesS = 42000;
    private int m_PlayerTilesL = 42000;
    /// <summary>
    /// Scales the counts of predators, dangerous creatures, berries and fish. Main overwrites it
    /// from the S or L variant for Small or Large maps.
    /// </summary>
    private int m_MapSizeMultiplier = 2;
    private int m_MapSizeMultiplierS = 2;
    private int m_MapSizeMultiplierL = 2;

	private int m_CurrentCTTriggerIndex = 1001;
	private int m_CurrentCHTriggerIndex = 1001;

	/// <summary>
	/// Counts consecutive failed forest builds. A success resets it, and the fifth failure in a row
	/// ends the forest loop.
	/// </summary>
	private int m_FailCount = 0;

	private int m_TechStatusActive = 2;
	private int m_TechStatusObtainable = 1;

	/// <summary>
	/// Eight entries; each index lines up with the same row of the three eight-row age tables
	/// below.
	/// </summary>
	private int[] m_TechData_Start = new int[] { 74, 113, 780, 833, 1916, 1420, 1576, 2364};
	/// <summary>
	/// Eight rows of three IDs each, indexed by the same row as m_TechData_Start.
	/// </summary>
	private int[,] m_TechData_Age = new int[,] { { 0, 1, 2 },
												{ 110, 111, 112 },
												{ 773, 774, 775 },
												{ 830, 831, 832 },
												{ 1917, 1918, 1919 },
												{ 1483, 1418, 1419 },
												{ 1573, 1574, 1575 },
												{ 2365, 2366, 2367 } };

	/// <summary>
	/// Same eight-by-three shape as m_TechData_Age, with rows in the same order.
	/// </summary>
	private int[,] m_TechData_ChampionAge = new int[,] { { 0, 1498, 1179 },
												{ 110, 111, 112 },
												{ 1777, 1499, 1181 },
												{ 1757, 1500, 1180 },
												{ 1917, 1992, 1993 },
												{ 1483, 1501, 1505 },
												{ 1744, 1646, 1648 },
												{ 2365, 2467, 2468 } };

	/// <summary>
	/// Same eight-by-three shape as the other age tables; most cells hold -1.
	/// </summary>
	private int[,] m_TechData_DummyAge = new int[,] { { -1, -1, -1 },
												{ 442, 443, 444 },
												{ -1, -1, -1 },
                                                { -1, -1, -1 },
                                                { -1, -1, -1 },
                                                { 1484, -1, -1 },
                                                { -1, -1, -1 },
												{ -1, -1, -1 } };

	private int _gtCurrentTrackingIndex = 1001;

	/// <summary>
	/// Used together with _gtMaxPlayerLevel and _gtStartingPlayerLevel.
	/// </summary>
	readonly int _gtLevelsPerTier = 5;
	readonly int _gtMaxPlayerLevel = 40;
	/// <summary>
	/// The three nugget arrays each hold five values, so each index gives one hp, melee and ranged
	/// triple.
	/// </summary>
	readonly float[] _gtNuggetHp = { 150.0f, 180.0f, 225.0f, 450.0f, 700.0f };
	readonly float[] _gtNuggetMeleeDps = { 0.18f, 0.18f, 0.27f, 0.55f, 0.7f };
	readonly float[] _gtNuggetRangedDps = { 0.15f, 0.15f, 0.27f, 0.55f, 0.7f };
	readonly string _gtPlayerTier = "GT_PlayerTier";
	readonly int _gtStartingPlayerLevel = 20;

	/// <summary>
	/// Adds an "AI Create Defend Plan" effect. The army is passed as a player/army pair through
	/// SetTriggerEffectParamArmy. Like every wrapper here, it adds the effect first because the
	/// parameter setters take no effect handle.
	/// </summary>
	public void TriggerEffect_AICreateDefendPlan(int armyPlayerID, int armyID, string strPlanName, string strPos, float engageRange, int evaluationFrequency, float gatherDist)
	{
		AddTriggerEffect("AI Create Defend Plan");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
		SetTriggerEffectParam("PlanName", strPlanName);
		SetTriggerEffectParam("Area", strPos);
		SetTriggerEffectParamFloat("EngageRange", engageRange);
		SetTriggerEffectParamInt("EvaluationFrequency", evaluationFrequency);
		SetTriggerEffectParamFloat("GatherDistance", gatherDist);
	}

	public void TriggerEffect_QuestVarEcho(string strQuestVar)
	{
		AddTriggerEffect("Quest Var Echo");
		SetTriggerEffectParam("QVName", strQuestVar);
	}

	/// <summary>
	/// strOp goes through as the "Oper" text unchanged, so it must be an operator name the effect
	/// accepts.
	/// </summary>
	public void TriggerEffect_QuestVarModify(string strQuestVar, string strOp, int val)
	{
		AddTriggerEffect("Quest Var Modify");
		SetTriggerEffectParam("QVName", strQuestVar);
		SetTriggerEffectParam("Oper", strOp);
		SetTriggerEffectParamInt("Value", val);
	}

	public void TriggerEffect_QuestVarSet(string strQuestVar, int val)
	{
		AddTriggerEffect("Quest Var Set");
		SetTriggerEffectParam("QVName", strQuestVar);
		SetTriggerEffectParamInt("Value", val);
	}

	public void TriggerEffect_QuestObjectiveFail(int questID, string strObjectiveName)
	{
		AddTriggerEffect("Quest Objective : Fail");
		SetTriggerEffectParamInt("QuestID", questID);
		SetTriggerEffectParam("ObjectiveName", strObjectiveName);
	}

	public void TriggerEffect_QuestObjectiveComplete(int questID, string strObjectiveName)
	{
		AddTriggerEffect("Quest Objective : Complete");
		SetTriggerEffectParamInt("QuestID", questID);
		SetTriggerEffectParam("ObjectiveName", strObjectiveName);
	}

	public void TriggerEffect_ForbidAndDisableUnit(int playerID, string strUnit)
	{
		AddTriggerEffect("Forbid and Disable Unit");
		SetTriggerEffectParamInt("PlayerID", playerID);
		SetTriggerEffectParam("ProtoUnit", strUnit);
	}

	public void TriggerEffect_ModifyUnit()
	{
	}

	/// <summary>
	/// Shorthand that passes "Absolute" as the relativity, so delta is applied as given.
	/// </summary>
	public void TriggerEffect_ModifyProtounit(int playerID, string strUnit, ModifyProtoUnitFields field, float delta)
	{
		TriggerEffect_ModifyProtounit(playerID, strUnit, field, delta, "Absolute");
	}

	/// <summary>
	/// The field enum is sent as its integer value, so reordering ModifyProtoUnitFields changes
	/// which field the effect touches.
	/// </summary>
	public void TriggerEffect_ModifyProtounit(int playerID, string strUnit, ModifyProtoUnitFields field, float delta, string strRelativity)
	{
		AddTriggerEffect("Modify ProtoUnit");
		SetTriggerEffectParamInt("PlayerID", playerID);
		SetTriggerEffectParam("ProtoUnit", strUnit);
		SetTriggerEffectParamInt("Field", (int)field);
		SetTriggerEffectParamFloat("Delta", delta);
		SetTriggerEffectParam("Relativity", strRelativity);
	}

	public void TriggerEffect_UnforbidAndEnableUnit(int playerID, string strUnit)
	{
		AddTriggerEffect("Unforbid and Enable Unit");
		SetTriggerEffectParamInt("PlayerID", playerID);
		SetTriggerEffectParam("ProtoUnit", strUnit);
	}

	public void TriggerEffect_SetPlayerDefeated(int playerID)
	{
		AddTriggerEffect("Set Player Defeated");
		SetTriggerEffectParamInt("Player", playerID);
	}

	/// <summary>
	/// This creates the "Player Destroy All Units" effect.
	/// </summary>
	public void TriggerEffect_PlayerDestroyAllUnits(int playerID)
	{
		AddTriggerEffect("Player Destroy All Units");
		SetTriggerEffectParamInt("Player", playerID);
	}

	public void TriggerEffect_PlayerDestroyAllBuildings(int playerID)
	{
		AddTriggerEffect("Player Destroy All Buildings");
		SetTriggerEffectParamInt("Player", playerID);
	}

	/// <summary>
	/// strFlashBool and the other str*Bool parameters in these wrappers are passed as text, not
	/// bool, so callers must supply the string form.
	/// </summary>
	public void TriggerEffect_FlareMinimap(int playerID, float duration, string strPos, string strFlashBool)
	{
		AddTriggerEffect("Flare Minimap");
		SetTriggerEffectParamInt("PlayerID", playerID);
		SetTriggerEffectParamFloat("Duration", duration);
		SetTriggerEffectParam("Position", strPos);
		SetTriggerEffectParam("Flash", strFlashBool);
	}

	public void TriggerEffect_FlashUI(string strName, int flashLimit, float colorR, float colorG, float colorB)
	{
		AddTriggerEffect("Flash UI");
		SetTriggerEffectParam("Name", strName);
		SetTriggerEffectParamInt("FlashLimit", flashLimit);
		SetTriggerEffectParamFloat("ColorR", colorR);
		SetTriggerEffectParamFloat("ColorG", colorG);
		SetTriggerEffectParamFloat("ColorB", colorB);
	}

	/// <summary>
	/// Sets "Start" and "Stop" from startTime and endTime. eventID is stored as "Event", which
	/// names the event tied to the timer.
	/// </summary>
	public void TriggerEffect_CounterAddTimer(string strName, int startTime, int endTime, string strMsg, int eventID)
	{
        AddTriggerEffect("Counter:Add Timer");
		SetTriggerEffectParam("Name", strName);
		SetTriggerEffectParamInt("Start", startTime);
		SetTriggerEffectParamInt("Stop", endTime);
		SetTriggerEffectParam("Msg", strMsg);
		SetTriggerEffectParamInt("Event", eventID);
	}

	public void TriggerEffect_SetLighting(string setName, float fadeTime)
	{
        AddTriggerEffect("Set Lighting");
		SetTriggerEffectParam("SetName", setName);
		SetTriggerEffectParamFloat("FadeTime", fadeTime);
	}

	public void TriggerEffect_ArmyBuildBuilding(int armyPlayerID, int armyID, string strUnit, string strPos)
	{
        AddTriggerEffect("Army Build Building");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
		SetTriggerEffectParam("ProtoUnit", strUnit);
		SetTriggerEffectParam("DstPoint", strPos);
	}

	public void TriggerEffect_ArmyFlash(int armyPlayerID, int armyID, float duration)
	{
        AddTriggerEffect("Army Flash");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
		SetTriggerEffectParamFloat("Duration", duration);
	}

	public void TriggerEffect_ArmyConvert(int armyPlayerID, int armyID, int playerIDConvert)
	{
        AddTriggerEffect("Army Convert");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
		SetTriggerEffectParamInt("PlayerID", playerIDConvert);
	}

    public void TriggerEffect_ArmyMove(int armyPlayerID, int armyID, string strDestPos, string strBoolAttackMove)
    {
        AddTriggerEffect("Army Move");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
        SetTriggerEffectParam("DstPoint", strDestPos);
        SetTriggerEffectParam("AttackMove", strBoolAttackMove);
    }

    /// <summary>
    /// Same as the four-argument overload, plus an "EventID" parameter; the shorter form leaves
    /// that parameter unset.
    /// </summary>
    public void TriggerEffect_ArmyMove(int armyPlayerID, int armyID, string strDestPos, string strBoolAttackMove, int eventID)
    {
        AddTriggerEffect("Army Move");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
        SetTriggerEffectParam("DstPoint", strDestPos);
        SetTriggerEffectParam("AttackMove", strBoolAttackMove);
        SetTriggerEffectParamInt("EventID", eventID);
    }

	public void TriggerEffect_ArmyDeploy(int armyPlayerID, int armyID, string strUnit, string strPos, int count, string strBoolClear)
	{
		// Forwards with heading 0, so deployed units use the default facing.
		TriggerEffect_ArmyDeploy(armyPlayerID, armyID, strUnit, strPos, count, 0, strBoolClear);
	}

	public void TriggerEffect_ArmyDeploy(int armyPlayerID, int armyID, string strUnit, string strPos, int count, int heading, string strBoolClear)
	{
        AddTriggerEffect("Army Deploy");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
		SetTriggerEffectParam("ProtoName", strUnit);
		SetTriggerEffectParam("Location", strPos);
		SetTriggerEffectParamInt("Count", count);
		SetTriggerEffectParamInt("Heading", heading);
		SetTriggerEffectParam("Clear", strBoolClear);
	}

	public void TriggerEffect_ArmySetStance(int armyPlayerID, int armyID, string stanceStr)
	{
        AddTriggerEffect("Army Set Stance");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
		SetTriggerEffectParam("Stance", stanceStr);
	}

	public void TriggerEffect_Diplomacy(int player1ID, string strStatus, int player2ID)
	{
        AddTriggerEffect("Diplomacy");
		SetTriggerEffectParamInt("Player1", player1ID);
		SetTriggerEffectParam("Status", strStatus);
		SetTriggerEffectParamInt("Player2", player2ID);
	}

	public void TriggerEffect_DiplomacyOneWay(int player1ID, string strStatus, int player2ID)
	{
        AddTriggerEffect("Diplomacy One Way");
		SetTriggerEffectParamInt("Player1", player1ID);
		SetTriggerEffectParam("Status", strStatus);
		SetTriggerEffectParamInt("Player2", player2ID);
	}

	public void TriggerEffect_GrantResources(int playerID, string strResource, int amount)
	{
        AddTriggerEffect("Grant Resources");
		SetTriggerEffectParamInt("PlayerID", playerID);
		SetTriggerEffectParam("ResName", strResource);
		SetTriggerEffectParamInt("Amount", amount);
	}

	public void TriggerEffect_RevealerCreate(int playerID, string strRevealerName, string strPos, float distLOS, string strBoolBlackmapOnly)
	{
        AddTriggerEffect("Revealer : Create");
		SetTriggerEffectParamInt("PlayerID", playerID);
		SetTriggerEffectParam("RevealerName", strRevealerName);
		SetTriggerEffectParam("RevealerLoc", strPos);
		SetTriggerEffectParamFloat("RevealerLOS", distLOS);
		SetTriggerEffectParam("BlackmapOnly", strBoolBlackmapOnly);
	}

	public void TriggerEffect_RevealerSetActiveState(string strRevealerName, string strBool)
	{
        AddTriggerEffect("Revealer : Set Active State");
		SetTriggerEffectParam("RevealerName", strRevealerName);
		SetTriggerEffectParam("ActiveState", strBool);
	}

	public void TriggerEffect_AIFunc(int playerID, string strFuncName, int parameter)
	{
        AddTriggerEffect("AI Func");
		SetTriggerEffectParamInt("PlayerID", playerID);
		SetTriggerEffectParam("FnName", strFuncName);
		SetTriggerEffectParamInt("Parameter", parameter);
	}

	public void TriggerEffect_UnitCreateMulti(int playerID, string strUnit, string strPos, int count, int heading)
	{
        AddTriggerEffect("Unit Create Multi");
		SetTriggerEffectParamInt("PlayerID", playerID);
		SetTriggerEffectParam("ProtoName", strUnit);
		SetTriggerEffectParam("Location", strPos);
		SetTriggerEffectParamInt("Count", count);
		SetTriggerEffectParamInt("Heading", heading);
	}

	public void TriggerEffect_UnitCreate(int playerID, string strUnit, string strPos)
	{
        AddTriggerEffect("Unit Create");
		SetTriggerEffectParamInt("PlayerID", playerID);
		SetTriggerEffectParam("ProtoName", strUnit);
		SetTriggerEffectParam("Location", strPos);
	}

	/// <summary>
	/// statusToSet is passed through unchanged as the "Status" integer.
	/// </summary>
	public void TriggerEffect_SetTechStatus(int playerID, int techID, int statusToSet)
	{
        AddTriggerEffect("Set Tech Status");
		SetTriggerEffectParamInt("PlayerID", playerID);
		SetTriggerEffectParamInt("TechID", techID);
		SetTriggerEffectParamInt("Status", statusToSet);
	}

	public void TriggerEffect_FireEvent(int triggerID)
	{
        AddTriggerEffect("Fire Event");
		SetTriggerEffectParamInt("EventID", triggerID);
	}

	public void TriggerEffect_RenderFogBlackMap(string boolShowFog, string boolShowBlackMap)
	{
        AddTriggerEffect("Render Fog/Black Map");
		SetTriggerEffectParam("Fog", boolShowFog);
		SetTriggerEffectParam("Black", boolShowBlackMap);
	}

	public void TriggerEffect_PlaySoundSet(string strSetName)
	{
        AddTriggerEffect("Play SoundSet");
		SetTriggerEffectParam("SetName", strSetName);
	}

	/// <summary>
	/// The unit is bound with SetTriggerEffectParamUnit rather than as a plain integer, unlike the
	/// player IDs elsewhere.
	/// </summary>
	public void TriggerEffect_AttachEffect(int unitID, string filename)
	{
        AddTriggerEffect("Attach Effect");

        SetTriggerEffectParamUnit("SrcObject", unitID);
        SetTriggerEffectParam("Filename", filename);
	}

	public override void Main()
	{
		// Runs before anything else in Main; UtilsGT_Init follows only after the quest targets
		// exist.
		UtilsGT_PreInit();

		// Text
		SetStatusText("", 0.01f);


		// Map size & sim constraint
		m_MapSize = VariableGet("mapSize", m_MapSize);
		// Only "Small" and "Large" (any case) swap in other values; every other string keeps the
		// Standard budget and multiplier.
		if (string.Compare(m_MapSize, "Small", true) == 0)
		{
			m_PlayerTiles = m_PlayerTilesS;
			m_MapSizeMultiplier = m_MapSizeMultiplierS;
		}
		else if (string.Compare(m_MapSize, "Large", true) == 0)
		{
			m_PlayerTiles = m_PlayerTilesL;
			m_MapSizeMultiplier = m_MapSizeMultiplierL;
		}

		// The side length is twice the square root of the tile budget. With 42000 tiles, sqrt is
		// about 204.94, doubled about 409.88, and the cast truncates it to 409 by 409.
		int mapSize = (int)(2.0 * Math.Sqrt(m_PlayerTiles));
		Info("Map size=" + mapSize + "m x " + mapSize + "m");
		SetMapSize(mapSize, mapSize);
        
		// Roll 0 picks Greek Coast and roll 2 picks Greek Rocky; any other roll keeps Greek Isles.
		int rnd = RandInt(0, 2);

		if (rnd == 0)
		{
			m_DefaultTerrain = "Greek Coast";
		}
		else if (rnd == 2)
		{
			m_DefaultTerrain = "Greek Rocky";
		}

		// Loads the chosen terrain by name before the map is initialized with baseMix just below.
		GetTerrain(m_DefaultTerrain);
		
		InitializeAsLandWithMix(baseMix, 5.0f, 0.0f);
		SetMapType(m_MapType);

		// A separate roll picks the lighting: 0 gives Morning, 1 gives Noon, and anything else
		// falls to Evening.
		int rnd2 = RandInt(0, 2);
		if (rnd2 == 0)
		{
            SetLightingSet("Morning");
		}
		else if (rnd2 == 1)
		{
            SetLightingSet("Noon");
		}
		else
		{
            SetLightingSet("Evening");
		}
		// Set up players.
		SetStatusText("", 0.10f);
		// These classes are tags: areas and objects join them, and distance constraints measure
		// from their members.
		Class playerClass = new Class("player");
		Class cliffClass = new Class("cliff");
		Class forestClass = new Class("forest");
		Class questTargets = new Class("questTargets");
		Class waterClass = new Class("water");
		Class hillClass = new Class("hill");
		// Set up player areas.
		
        Constraint avoidAll = new ClassDistanceConstraint("avoid all", Class.All, 2.0f);	// Don't run into other areas!

        // avoidLand keeps 3 from Land tiles; avoidWater uses the same Land terrain with the
        // opposite flag and a 10 distance.
        Constraint avoidLand = new TerrainDistanceConstraint("avoid land", "Land", true, 3.0f);
        Constraint avoidWater = new TerrainDistanceConstraint("avoid water", "Land", false, 10.0f);
        new ClassDistanceConstraint("avoid forest", forestClass, 5.0f);
		Constraint avoidPlayer = new ClassDistanceConstraint("keep away from the player", playerClass, 35.0f);

		// Two radii around quest targets: 15 for most placements and 30 for predators.
		Constraint questTargetConstraint = new ClassDistanceConstraint("quest target constraint", questTargets, 15.0f);
		Constraint questTargetConstraintFar = new ClassDistanceConstraint("quest target constraint far", questTargets, 30.0f);

        Constraint hilltoHill = new ClassDistanceConstraint("hill v hill", hillClass, 35.0f);
        Constraint forestVsResource = new TypeDistanceConstraint("forest", "resource", 4.0f);
        Constraint forestVsForest = new ClassDistanceConstraint("forest vs forest", forestClass, 50.0f);
        Constraint goldVsGold = new TypeDistanceConstraint("gold vs gold", "MineGold", 75.0f);
        Constraint stoneVsStone = new TypeDistanceConstraint("stone vs stone", "MineStone", 75.0f);
        // The buffer distances set below are extra settings on these deer constraints; the 5 and 6
        // values are their base distances.
        Constraint huntableVsHuntable = new TypeDistanceConstraint("deer vs deer", huntableType, 40.0f);
        Constraint huntableVsGold = new TypeDistanceConstraint("deer vs gold", "gold", 5.0f);
        huntableVsGold.SetBufferDistance(10.0f);
        Constraint huntableVsStone = new TypeDistanceConstraint("deer vs stone", "stone", 5.0f);
        huntableVsStone.SetBufferDistance(10.0f);
        Constraint huntableVsTree = new TypeDistanceConstraint("deer vs tree", "tree", 6.0f);
        huntableVsTree.SetBufferDistance(10.0f);

        Constraint fishVsFish = new TypeDistanceConstraint("fish vs fish", "Resource_Fish", 30.0f);
        // A maximum-distance constraint, so fish with it must stay within 6 of Land; pairing it
        // with avoidLand restricts shore fish to a band along the coast.
        Constraint fishNearCoast = new TerrainMaxDistanceConstraint("fish Near Shore", "Land", true, 6.0f);
        Constraint berryVsBerry = new TypeDistanceConstraint("berry vs berry", "BerryBush", 40.0f);

        Constraint smallAvoidForest = new ClassDistanceConstraint("small avoid forest", forestClass, 10.0f);
        Constraint predatorVsPredator = new TypeDistanceConstraint("predator vs predator", predatorType, 80.0f);
        Constraint predatorVsForest = new ClassDistanceConstraint("predator vs forest", forestClass, 10.0f);
        Constraint dangerousVsDangerous = new TypeDistanceConstraint("dangerous vs dangerous", dangerousType, 60.0f);
        Constraint dangerousVsForest = new ClassDistanceConstraint("dangerous vs forest", forestClass, 10.0f);


		SetStatusText("", 0.30f);
		// Players are placed on a ring of radius 0.38 within the 0.30 to 0.45 placement section.
		// CreatePlayerAreas then tags each player area with playerClass, which avoidPlayer
		// measures against.
		SetPlacementTeam(0);
		SetPlacementSection(0.30f, 0.45f);
		RandomMap.PlacePlayersCircular(0.38f, 0.38f, 0.0f);
		CreatePlayerAreas(playerClass, 100,false);

		SetStatusText("", 0.40f);
        // Four quest areas of 500 tiles each are built at fixed fractional positions. Coherence
        // 1.0 is set on each.
        Area questAreaA = new Area("Quest_Area_A");
        questAreaA.SetQuest(true);
        questAreaA.SetSize(AreaTilesToFraction(500), AreaTilesToFraction(500));
        questAreaA.SetLocation(0.2f, 0.65f);
        questAreaA.SetCoherence(1.0f);
        questAreaA.Build();
		// Quest Area B
        Area questAreaB = new Area("Quest_Area_B");
        questAreaB.SetQuest(true);
        questAreaB.SetSize(AreaTilesToFraction(500), AreaTilesToFraction(500));
        questAreaB.SetLocation(0.7f, 0.7f);
        questAreaB.SetCoherence(1.0f);
        questAreaB.Build();

        // Quest Area C
        Area questAreaC = new Area("Quest_Area_C");
        questAreaC.SetQuest(true);
        questAreaC.SetSize(AreaTilesToFraction(500), AreaTilesToFraction(500));
        questAreaC.SetLocation(0.5f, 0.5f);
        questAreaC.SetCoherence(1.0f);
        questAreaC.Build();

        // Quest Area D
        Area questAreaD = new Area("Quest_Area_D");
        questAreaD.SetQuest(true);
        questAreaD.SetSize(AreaTilesToFraction(500), AreaTilesToFraction(500));
        questAreaD.SetLocation(0.25f, 0.25f);
        questAreaD.SetCoherence(1.0f);
        questAreaD.Build();

		// Quest Targets
		PlaceExternalObjects(questTargets, 0.0f);
		
		// Runs once the quest targets exist and before the lake, hills and forests are built.
		UtilsGT_Init();

		SetStatusText("", 0.5f);

		// Create Lake
        Area lake = new Area("big lake");
        // Sized at 0.2 of the map in both directions. It is built from 3 to 5 blobs spaced 20 to
        // 30 apart and stretched by the diagonal influence segment.
        lake.SetSize(0.2f, 0.2f);
        lake.SetWaterType(waterType);
        lake.SetBaseHeight(4.0f);
        lake.AddToClass(waterClass);
        lake.AddConstraint(avoidAll);
        // Keeps the lake 35 from player areas and 2 from every other area.
        lake.AddConstraint(avoidPlayer);
        lake.SetObeyWorldCircleConstraint(false);
        lake.SetMinBlobs(3);
        lake.SetMaxBlobs(5);
        lake.SetMinBlobDistance(20.0f);
        lake.SetMaxBlobDistance(30.0f);
        lake.SetLocation(0.2f, 0.98f);
        lake.SetCoherence(0.5f);
        lake.SetSmoothDistance(25);
        lake.SetLocation(0.5f, 0.5f);
        lake.AddInfluenceSegment(0.98f, 0.98f, 0.0f, 0.0f);
        // Turns off warnings if the lake can't be placed.
        lake.SetWarnFailure(false);
        lake.Build();
        // Upper bound for the forest loop; fewer may be built if five builds fail in a row.
        int forestCount = 12;

		// Create Hills
		for (int i = 0; i < 15; i++)
		{
			Area hill = new Area("hill" + i);
			int hillSize = RandInt(200, 500);
			float hillFSize = AreaTilesToFraction(hillSize);
			hill.SetSize(hillFSize, hillFSize);
			hill.SetCoherence(RandFloat(0.70f, 0.90f));
			hill.SetSmoothDistance(RandInt(5, 10));
			hill.SetMinBlobs(2);
			hill.SetMaxBlobs(4);
			hill.SetMinBlobDistance(5.0f);
			hill.SetMaxBlobDistance(20.0f);
			float minHeight = 2.0f;
			// Maximum height scales with size from 2 to 4. For example, 200 tiles gives 2.0, 350
			// gives 3.0 and 500 gives 4.0, and the base height is then drawn between 2 and that
			// value.
			float maxHeight = 2.0f+2.0f*(hillSize-200)/300;
			float baseHeight = RandFloat(minHeight, maxHeight);
			hill.SetBaseHeight(baseHeight);
			hill.SetElevationType(ElevationType.ElevationBottom);
			hill.SetElevationEdgeFalloffDist(6.0f);
			// With relative elevation the base height is added to the existing ground rather than
			// replacing it.
			hill.SetElevationRelative(true);
			hill.SetHeightBlend(2);
			hill.SetWarnFailure(false);
			hill.AddConstraint(hilltoHill);
			// Hills keep 10 from water and 35 from each other, and stay clear of quest targets.
			hill.AddConstraint(avoidWater);
			hill.AddConstraint(questTargetConstraint);
			hill.AddToClass(hillClass);
			hill.Build();
		}
		// Create Forests
		for (int i = 0; i < forestCount; i++)
		{
			Area forest = new Area("forest" + i);
			forest.SetWarnFailure(false);
			// Each forest aims for 850 to 950 tiles, kept 50 from other forests and 4 from
			// resources.
			forest.SetSize(AreaTilesToFraction(850), AreaTilesToFraction(950));
			forest.SetForestType(forestType);
			forest.SetForestDensity(0.5f);
			forest.SetForestClumpiness(0.4f);
			forest.SetForestUnderbrush(0.0f);
			forest.SetMinBlobs(2);
			forest.SetMaxBlobs(4);
			forest.SetMinBlobDistance(5.0f);
			forest.SetMaxBlobDistance(20.0f);
			forest.SetCoherence(0.5f);
	        forest.SetSmoothDistance(5);
			forest.AddToClass(forestClass);
			forest.AddConstraint(avoidAll);
			forest.AddConstraint(forestVsForest);
			forest.AddConstraint(forestVsResource);
			forest.AddConstraint(questTargetConstraint);
			// A failure increments m_FailCount and moves on while fewer than five failures have
			// come in a row. The fifth consecutive failure breaks out, and any success resets the
			// count.
			if (forest.Build() == false)
			{
				m_FailCount++;
				if (m_FailCount < 5)
				{
					continue;
				}
				break;
			}
			else
			{
				m_FailCount = 0;
			}
		}

		// Place Resources
		SetStatusText("", 0.7f);

		// Gold mines.
		int mine_count = 6 * cNumberNonGaiaPlayers;
        ObjectDef mineGold = new ObjectDef("GoldMine");
		mineGold.AddItem("MineGold", 1, 0.0f);
        mineGold.SetMinDistance(0.0f);
        mineGold.SetMaxDistance(XFractionToMeters(0.5f));
		mineGold.AddConstraint(avoidAll);
		mineGold.AddConstraint(questTargetConstraint);
		mineGold.AddConstraint(goldVsGold);
		mineGold.PlaceAtLoc(0, 0.5f, 0.5f, mine_count);

		// Stone mines.
		mine_count = 6 * cNumberNonGaiaPlayers;
        ObjectDef mineStone = new ObjectDef("StoneMine");
		mineStone.AddItem("MineStone", 1, 0.0f);
        mineStone.SetMinDistance(0.0f);
        mineStone.SetMaxDistance(XFractionToMeters(0.5f));
		mineStone.AddConstraint(avoidAll);
		mineStone.AddConstraint(questTargetConstraint);
		mineStone.AddConstraint(stoneVsStone);
		mineStone.PlaceAtLoc(0, 0.5f, 0.5f, mine_count);
		SetStatusText("", 0.8f);

		// Place Huntables
		int numHuntables = RandInt(6, 8);

        for (int i = 1; i < 6 * base.cNumberPlayers; i++) {
            // Each hunting area uses the map's region and huntable type. The deer constraints and
            // avoidWater are added to its MainArea before Place is called.
            GenericHuntingArea ha = new GenericHuntingArea(this.region, this.huntableType, numHuntables);
            ha.MainArea.AddConstraint(questTargetConstraint);
            ha.MainArea.AddConstraint(huntableVsHuntable);
            ha.MainArea.AddConstraint(huntableVsGold);
            ha.MainArea.AddConstraint(huntableVsStone);
            ha.MainArea.AddConstraint(huntableVsTree);
            ha.MainArea.AddConstraint(avoidWater);
            ha.Place();
        }

		SetStatusText("", 0.83f);

		int numPredators = -1;
		ObjectDef predators = new ObjectDef("predator");
        // One roll sizes every predator group, from 1 up to suggestedPredatorNum.
        numPredators = RandInt(1, this.suggestedPredatorNum);
		predators.AddItem(predatorType, numPredators, 4.0f);
        predators.SetMinDistance(0.0f);
        predators.SetMaxDistance(XFractionToMeters(0.5f));
		predators.AddConstraint(avoidAll);
		predators.AddConstraint(avoidWater);
		predators.AddConstraint(predatorVsPredator);
		predators.AddConstraint(predatorVsForest);
		predators.AddConstraint(questTargetConstraintFar);
		// Places 2 times the multiplier groups; with the multiplier at 2 that is 4 groups, each
		// kept 80 apart and 30 from quest targets.
		predators.PlaceAtLoc(0, 0.5f, 0.5f, 2 * m_MapSizeMultiplier);
		SetStatusText("", 0.86f);
		
		ObjectDef dangerous = new ObjectDef("dangerous");
        // The group size comes straight from suggestedDangerousTypeNum, with no random roll.
        int numDangerous = this.suggestedDangerousTypeNum;
		dangerous.AddItem(dangerousType, numDangerous, 4.0f);
        dangerous.SetMinDistance(0.0f);
        dangerous.SetMaxDistance(XFractionToMeters(0.5f));
		dangerous.AddConstraint(avoidAll);
		dangerous.AddConstraint(avoidWater);
		dangerous.AddConstraint(dangerousVsDangerous);
		dangerous.AddConstraint(dangerousVsForest);
		dangerous.AddConstraint(questTargetConstraint);

        // Places one group per pass rather than asking for all of them in one PlaceAtLoc call.
        for (int i = 1; i < 3 * m_MapSizeMultiplier; i++) {
            dangerous.PlaceAtLoc(0, 0.5f, 0.5f, 1);
        }

		// Berry bushes
		SetStatusText("", 0.92f);
		int numBerries = -1;
		ObjectDef berries = new ObjectDef("BerryBush");
		// 3 times the multiplier clumps of 4 bushes; with the multiplier at 2 that is 6 clumps,
		// each kept 40 apart and 35 from players.
		numBerries = 3*m_MapSizeMultiplier;
		berries.AddItem("BerryBush", 4, 3.0f);
        berries.SetMinDistance(0.0f);
        berries.SetMaxDistance(XFractionToMeters(0.5f));
		berries.AddConstraint(avoidAll);
        berries.AddConstraint(avoidWater);
        berries.AddConstraint(smallAvoidForest);
        berries.AddConstraint(berryVsBerry);
		berries.AddConstraint(avoidPlayer);
		berries.AddConstraint(questTargetConstraint);
		berries.PlaceAtLoc(0, 0.5f, 0.5f, numBerries);
		SetStatusText("", 0.94f);
		
		ObjectDef trees = new ObjectDef("StragglerTree");
        // Clusters of 3 trees. Fifty placements are requested from the centre, avoiding only other
        // areas and water.
        trees.AddItem(stragglerTreeType, 3, 4.0f);
        trees.SetMinDistance(0.15f);
        trees.SetMaxDistance(XFractionToMeters(0.5f));
		trees.AddConstraint(avoidAll);
        trees.AddConstraint(avoidWater);
		trees.PlaceAtLoc(0, 0.5f, 0.5f, 50);
		SetStatusText("", 0.95f);

		ObjectDef fish = new ObjectDef("shoreFish");
		fish.AddItem("Resource_Fish", 1, 0.0f);
        fish.SetMinDistance(0.0f);
        fish.SetMaxDistance(XFractionToMeters(0.5f));
		fish.AddConstraint(fishVsFish);
        fish.AddConstraint(fishNearCoast);
        fish.AddConstraint(avoidLand);
		// With the multiplier at 2 this asks for 8 shore fish, spaced 30 apart.
		fish.PlaceAtLoc(0, 0.5f, 0.5f, 4 * m_MapSizeMultiplier);

		ObjectDef fish2 = new ObjectDef("fish");
        // Each placement carries one fishType and one Resource_Fish. They are placed farther out
        // than the shore fish and without the near-coast limit, 5 times the multiplier times.
        fish2.AddItem(fishType, 1, 0.0f);
		fish2.AddItem("Resource_Fish", 1, 0.0f);
        fish2.SetMinDistance(0.5f);
        fish2.SetMaxDistance(XFractionToMeters(0.9f));
		fish2.AddConstraint(fishVsFish);
        fish2.AddConstraint(avoidLand);
		fish2.PlaceAtLoc(0, 0.5f, 0.5f, 5 * m_MapSizeMultiplier);

		// Nuggets.
		SetStatusText("", 0.98f);
        // The map size string, player class, quest targets class and cliff class are passed in so
        // nugget placement can use them. It runs last, after every other object is down.
        GenerateNuggets(m_MapSize, playerClass, questTargets, cliffClass, false);

		SetStatusText("", 1.0f);
	}
}
