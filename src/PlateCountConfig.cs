namespace DataTable
{
	/// <summary>
	/// The plate count of one stage level, built by PlateDataHandler from plate.bytes: count plates
	/// at this level, prevCountDiff more than at the level before.
	/// </summary>
	public class PlateCountConfig
	{
		public int level;
		public int count;
		public int prevCountDiff;
	}
}
