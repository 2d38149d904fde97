// Stands in for the game engine's map API: classes and placement constraints. The stand-in
// places nothing, so a constraint keeps nothing.
public class Class
{
	public static readonly Class All = new Class("all");

	public readonly string Name;

	public Class(string name)
	{
		Name = name;
	}
}

public class Constraint
{
	public Constraint(string name)
	{
	}

	public void SetBufferDistance(float distance)
	{
	}
}

public class ClassDistanceConstraint : Constraint
{
	public ClassDistanceConstraint(string name, Class avoid, float distance) : base(name)
	{
	}
}

public class TypeDistanceConstraint : Constraint
{
	public TypeDistanceConstraint(string name, string type, float distance) : base(name)
	{
	}
}

public class TerrainDistanceConstraint : Constraint
{
	public TerrainDistanceConstraint(string name, string terrain, bool match, float distance) : base(name)
	{
	}
}

public class TerrainMaxDistanceConstraint : Constraint
{
	public TerrainMaxDistanceConstraint(string name, string terrain, bool match, float distance) : base(name)
	{
	}
}
