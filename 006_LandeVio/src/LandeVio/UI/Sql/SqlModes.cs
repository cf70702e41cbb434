/*
 * Defines the SQL authentication and user-mode choices, and tags each member with a
 * DictionaryString resource key such as SqlAuthModeWindows.
 */
using LandeVio.Core;

namespace LandeVio.UI.Sql
{
    public enum SqlAuthMode
    {
        [DictionaryString(ResourceKey = "SqlAuthModeWindows")]
        Windows,
        [DictionaryString(ResourceKey = "SqlAuthModeSqlServer")]
        SqlServer
    }

    public enum SqlMode
    {
        [DictionaryString(ResourceKey = "SqlModeSingleUser")]
        SingleUser,
        [DictionaryString(ResourceKey = "SqlModeNetworkUser")]
        NetworkUser
    }
}
