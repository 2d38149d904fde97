// Stands in for the game engine's map API: an object definition. A placement goes on the record
// with the def's name, its items and the count; the stand-in chooses no spots.
using System.Collections.Generic;

public class ObjectDef
{
	private readonly string m_Name;
	private List<string> m_Items = new List<string>();

	public ObjectDef(string name)
	{
		m_Name = name;
	}

	public void AddItem(string type, int count, float clusterDistance)
	{
		m_Items.Add(type + " x" + count);
	}

	public void SetMinDistance(float distance) { }
	public void SetMaxDistance(float distance) { }
	public void AddConstraint(Constraint constraint) { }

	public void PlaceAtLoc(int player, float x, float z, int count)
	{
		RandomMap.Log("Place {0} [{1}] for player {2} near {3},{4}: {5}", m_Name, string.Join(", ", m_Items), player, x, z, count);
	}

	public void PlaceInArea(int player, Area area, int count)
	{
		RandomMap.Log("Place {0} [{1}] for player {2} in {3}: {4}", m_Name, string.Join(", ", m_Items), player, area.Name, count);
	}
}
