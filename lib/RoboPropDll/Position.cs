namespace RoboPropDll
{
	/// <summary>
	/// A carrier position or distance in µm. A class, since callers change X and Y of shared
	/// instances.
	/// </summary>
	public class Position
	{
		public Position() { }

		public Position(int x, int y)
		{
			X = x;
			Y = y;
		}

		public int X { get; set; }
		public int Y { get; set; }

		public static Position operator +(Position a, Position b)
		{
			return new Position(a.X + b.X, a.Y + b.Y);
		}
	}
}
