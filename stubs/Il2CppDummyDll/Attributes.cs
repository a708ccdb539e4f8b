// Stand-in for Il2CppDummyDll, the marker attributes an IL2CPP dump leaves on types and members (metadata only).
using System;

namespace Il2CppDummyDll
{
	[AttributeUsage(AttributeTargets.All)]
	public class TokenAttribute : Attribute { public string Token { get; set; } }

	[AttributeUsage(AttributeTargets.All)]
	public class AddressAttribute : Attribute
	{
		public string RVA { get; set; }
		public string Offset { get; set; }
		public string VA { get; set; }
		public string Slot { get; set; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public class FieldOffsetAttribute : Attribute { public string Offset { get; set; } }
}
