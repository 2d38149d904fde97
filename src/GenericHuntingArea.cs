// An area that holds one herd of huntables. The caller adds its constraints to MainArea.
public class GenericHuntingArea
{
	public Area MainArea;

	private string m_HuntableType;
	private int m_Count;

	public GenericHuntingArea(TerrainPickerRegionType region, string huntableType, int count)
	{
		MainArea = new Area(region + " hunting area");
		MainArea.SetSize(0.005f, 0.01f);
		MainArea.SetWarnFailure(false);
		m_HuntableType = huntableType;
		m_Count = count;
	}

	public void Place()
	{
		if (MainArea.Build() == false)
		{
			return;
		}
		ObjectDef herd = new ObjectDef("herd");
		herd.AddItem(m_HuntableType, m_Count, 4.0f);
		herd.PlaceInArea(0, MainArea, 1);
	}
}
