using System;

namespace Es.Commons
{
	/// <summary>
	/// The name shown to players for an enum member.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class DisplayNameAttribute : Attribute
	{
		public DisplayNameAttribute(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
	}
}
