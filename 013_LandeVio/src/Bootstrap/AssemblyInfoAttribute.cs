/*
 * Declares an attribute that accepts one string and stores nothing.
 */
namespace Bootstrap
{
	using System;

	public class AssemblyInfoAttribute : Attribute
	{
		public AssemblyInfoAttribute(string str)
		{
		}
	}
}
