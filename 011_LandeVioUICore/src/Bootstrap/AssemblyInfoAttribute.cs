namespace Bootstrap
{
	///-------------------------------------------------------------------------------------------------
	/// <summary>	An assembly information attribute. </summary>
	///-------------------------------------------------------------------------------------------------

	public class AssemblyInfoAttribute : System.Attribute
	{
		///-------------------------------------------------------------------------------------------------
		/// <summary>	Constructor. </summary>
		///
		/// <param name="str">	The string. </param>
		///-------------------------------------------------------------------------------------------------

		public AssemblyInfoAttribute(string str)
		{
		}
	}
}
