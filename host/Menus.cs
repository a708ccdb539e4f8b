namespace Host
{
	/// <summary>The Facebook example menus, each a scene of its own.</summary>
	public static class Menus
	{
		public static bool Build(string name) => false;

		public static bool Press(string label) => false;
	}
}
