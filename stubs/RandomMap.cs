// Stands in for the game engine's map API. It lays out no real map: it keeps a record of what
// the script asks for, one line a request, and answers from the values it was given.
using System;
using System.Collections.Generic;
using System.Globalization;

public abstract class RandomMap
{
	// The engine is global to one map, so the record is static. Clear it to start a new map.
	public static readonly List<string> Record = new List<string>();

	// The game's settings. cNumberPlayers counts gaia, player 0.
	public int cNumberPlayers = 3;
	public Dictionary<string, string> Variables = new Dictionary<string, string>();
	public int Seed = 1;

	private Random m_Random;
	private float m_SizeX = 1.0f;
	private float m_SizeZ = 1.0f;

	public abstract void Main();

	public int cNumberNonGaiaPlayers
	{
		get { return cNumberPlayers - 1; }
	}

	internal static void Log(string format, params object[] args)
	{
		Record.Add(string.Format(CultureInfo.InvariantCulture, format, args));
	}

	public string VariableGet(string name, string defaultValue)
	{
		string value;
		return Variables.TryGetValue(name, out value) ? value : defaultValue;
	}

	private Random Rand()
	{
		if (m_Random == null)
		{
			m_Random = new Random(Seed);
		}
		return m_Random;
	}

	// max is included.
	public int RandInt(int min, int max)
	{
		return Rand().Next(min, max + 1);
	}

	public float RandFloat(float min, float max)
	{
		return min + (float)Rand().NextDouble() * (max - min);
	}

	public void SetMapSize(float x, float z)
	{
		m_SizeX = x;
		m_SizeZ = z;
		Log("SetMapSize {0} x {1}", x, z);
	}

	public float AreaTilesToFraction(int tiles)
	{
		return tiles / (m_SizeX * m_SizeZ);
	}

	public float XFractionToMeters(float fraction)
	{
		return fraction * m_SizeX;
	}

	public void Info(string text)
	{
		Log("Info {0}", text);
	}

	public void SetStatusText(string text, float progress)
	{
		Log("SetStatusText \"{0}\" {1}", text, progress);
	}

	public void InitializeAsLandWithMix(string mix, float height, float variation)
	{
		Log("InitializeAsLandWithMix {0} {1} {2}", mix, height, variation);
	}

	public void SetMapType(string type)
	{
		Log("SetMapType {0}", type);
	}

	public void SetLightingSet(string name)
	{
		Log("SetLightingSet {0}", name);
	}

	public void SetPlacementTeam(int team)
	{
		Log("SetPlacementTeam {0}", team);
	}

	public void SetPlacementSection(float from, float to)
	{
		Log("SetPlacementSection {0} {1}", from, to);
	}

	public static void PlacePlayersCircular(float minFraction, float maxFraction, float angleVariation)
	{
		Log("PlacePlayersCircular {0} {1} {2}", minFraction, maxFraction, angleVariation);
	}

	public void CreatePlayerAreas(Class areaClass, int size, bool warnFailure)
	{
		Log("CreatePlayerAreas {0} players, class {1}, {2}, {3}", cNumberNonGaiaPlayers, areaClass.Name, size, warnFailure);
	}

	public void PlaceExternalObjects(Class objectClass, float distance)
	{
		Log("PlaceExternalObjects class {0}, {1}", objectClass.Name, distance);
	}

	public void AddTriggerEffect(string name)
	{
		Log("Effect \"{0}\"", name);
	}

	// The effect's values go on its own line, the last one on the record.
	private static void AddParam(string name, object value)
	{
		Record[Record.Count - 1] += string.Format(CultureInfo.InvariantCulture, " {0}={1}", name, value);
	}

	public void SetTriggerEffectParam(string name, string value)
	{
		AddParam(name, value);
	}

	public void SetTriggerEffectParamInt(string name, int value)
	{
		AddParam(name, value);
	}

	public void SetTriggerEffectParamFloat(string name, float value)
	{
		AddParam(name, value);
	}

	public void SetTriggerEffectParamArmy(string name, int playerID, int armyID)
	{
		AddParam(name, playerID + ":" + armyID);
	}

	public void SetTriggerEffectParamUnit(string name, int unitID)
	{
		AddParam(name, unitID);
	}
}
