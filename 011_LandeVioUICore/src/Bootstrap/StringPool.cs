namespace Bootstrap
{
	///-------------------------------------------------------------------------------------------------
	/// <summary>
	/// 	Placeholder for the pooled (hidden) string table that the resource accessors read their keys
	/// 	through. The pool itself is not part of the code base and nothing is decoded: every id gives
	/// 	an empty key, so the resource lookup finds no entry and returns null.
	/// </summary>
	///-------------------------------------------------------------------------------------------------

	internal static class StringPool
	{
		internal static string ReadPooledString(int id)
		{
			return string.Empty;
		}
	}
}
