/// <summary>
/// The level's stars: each kill takes one.
/// </summary>
public class StarManager : Singleton<StarManager>
{
	public int stars = 3;

	/// <summary>
	/// How many stars are left, or -10 when there was none left to take.
	/// </summary>
	public int RemoveStar()
	{
		if (this.stars == 0)
		{
			return -10;
		}
		this.stars--;
		return this.stars;
	}
}
