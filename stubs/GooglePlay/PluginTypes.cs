// Stand-in for the Google Play Games plug-in and Google Play services types (not those
// libraries): the types that the plug-in fragments in src/ name, declared only so that those
// files compile. No job calls them.
namespace GooglePlayGames.OurUtils { }

namespace GooglePlayGames.BasicApi
{
    public enum ResponseStatus { }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }

    public class TurnBasedMatch { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public struct EndpointDetails { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }

    public class PendingResult<R> { }

    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Multiplayer { }

namespace Com.Google.Android.Gms.Games.Internal { }

namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats { }

    public class Stats_LoadPlayerStatsResultObject { }
}
