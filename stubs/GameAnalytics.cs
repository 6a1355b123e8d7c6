// Stand-in for the GameAnalytics SDK: the scripts import its namespace and call nothing in it.
namespace GameAnalyticsSDK
{
    public class GameAnalytics { }
}
