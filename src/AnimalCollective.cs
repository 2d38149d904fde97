// The animals of one region, with the suggested group sizes.
public class AnimalCollective
{
	public string huntableType;
	public string predatorType;
	public string dangerousType;
	public int suggestedPredatorNum;
	public int suggestedDangerousTypeNum;
}
