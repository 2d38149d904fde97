// Stands in for the game engine's map API: an area. Build() puts the area on the record with
// what it is made of; the shape settings that only a real engine would use are dropped.
using System.Collections.Generic;
using System.Globalization;

public class Area
{
	internal readonly string Name;
	private string m_Size = "unset";
	private string m_Location = "unset";
	private bool m_Quest;
	private string m_WaterType = "none";
	private string m_ForestType = "none";
	private float m_BaseHeight;
	private List<string> m_Classes = new List<string>();

	public Area(string name)
	{
		Name = name;
	}

	public void SetQuest(bool quest)
	{
		m_Quest = quest;
	}

	public void SetSize(float min, float max)
	{
		m_Size = string.Format(CultureInfo.InvariantCulture, "{0}-{1}", min, max);
	}

	public void SetLocation(float x, float z)
	{
		m_Location = string.Format(CultureInfo.InvariantCulture, "{0},{1}", x, z);
	}

	public void SetWaterType(string type)
	{
		m_WaterType = type;
	}

	public void SetForestType(string type)
	{
		m_ForestType = type;
	}

	public void SetBaseHeight(float height)
	{
		m_BaseHeight = height;
	}

	public void AddToClass(Class areaClass)
	{
		m_Classes.Add(areaClass.Name);
	}

	public bool Build()
	{
		RandomMap.Log("Area {0}: size {1}, location {2}, quest {3}, water {4}, forest {5}, base height {6}, classes [{7}]",
			Name, m_Size, m_Location, m_Quest, m_WaterType, m_ForestType, m_BaseHeight, string.Join(",", m_Classes));
		return true;
	}

	public void AddConstraint(Constraint constraint) { }
	public void SetCoherence(float coherence) { }
	public void SetObeyWorldCircleConstraint(bool obey) { }
	public void SetMinBlobs(int count) { }
	public void SetMaxBlobs(int count) { }
	public void SetMinBlobDistance(float distance) { }
	public void SetMaxBlobDistance(float distance) { }
	public void SetSmoothDistance(int distance) { }
	public void AddInfluenceSegment(float x1, float z1, float x2, float z2) { }
	public void SetWarnFailure(bool warn) { }
	public void SetElevationType(ElevationType type) { }
	public void SetElevationEdgeFalloffDist(float distance) { }
	public void SetElevationRelative(bool relative) { }
	public void SetHeightBlend(int blend) { }
	public void SetForestDensity(float density) { }
	public void SetForestClumpiness(float clumpiness) { }
	public void SetForestUnderbrush(float underbrush) { }
}
