using Facebook.Unity.Example;

namespace Host
{
	/// <summary>The Facebook example menus, each a scene of its own.</summary>
	public static class Menus
	{
		public static bool Build(string name)
		{
			if (name == "GraphRequest") Kit.Obj(name).Add<GraphRequest>();
			else if (name == "Pay") Kit.Obj(name).Add<Pay>();
			else return false;
			return true;
		}

		public static bool Press(string label) => ConsoleBase.Press(label);

		public static bool Type(string label, string text) => ConsoleBase.Type(label, text);
	}
}
