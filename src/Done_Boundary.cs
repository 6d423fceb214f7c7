/// <summary>
/// Serializable x and z limits; the host gives the player -5..5 by -2..10.
/// </summary>
[System.Serializable]
public class Done_Boundary
{
	public float xMin, xMax, zMin, zMax;
}
