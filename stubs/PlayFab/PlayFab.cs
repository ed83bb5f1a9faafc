// Stand-in for the PlayFab client SDK and its service (not the SDK itself): accounts kept in
// memory by custom id, with only the calls, requests and results that src/ names.
using System;
using System.Collections.Generic;
using PlayFab.ClientModels;

namespace PlayFab
{
    public static class PlayFabSettings
    {
        public static string TitleId;
    }

    public class PlayFabError
    {
        public string ErrorMessage;
    }

    public static class PlayFabClientAPI
    {
        class Account
        {
            public string PlayFabId;
            public Dictionary<string, UserDataRecord> Data = new Dictionary<string, UserDataRecord>();
        }

        static readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        static readonly System.Random random = new System.Random();
        static Account player;

        static string NewId(int bytes)
        {
            var buffer = new byte[bytes];
            random.NextBytes(buffer);
            return Convert.ToHexString(buffer);
        }

        static bool Fail(Action<PlayFabError> errorCallback, string message)
        {
            errorCallback?.Invoke(new PlayFabError { ErrorMessage = message });
            return true;
        }

        static bool NotLoggedIn(Action<PlayFabError> errorCallback)
        {
            return player == null && Fail(errorCallback, "Must be logged in to call this method");
        }

        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            if (string.IsNullOrEmpty(request.TitleId ?? PlayFabSettings.TitleId))
            {
                Fail(errorCallback, "A title id must be set before a login");
                return;
            }
            bool created = !accounts.TryGetValue(request.CustomId ?? string.Empty, out Account account);
            if (created)
            {
                if (request.CreateAccount != true)
                {
                    Fail(errorCallback, "User not found");
                    return;
                }
                account = new Account { PlayFabId = NewId(8) };
                accounts[request.CustomId ?? string.Empty] = account;
            }
            player = account;
            resultCallback?.Invoke(new LoginResult { PlayFabId = account.PlayFabId, SessionTicket = account.PlayFabId + "-" + NewId(16), NewlyCreated = created });
        }

        public static void GetUserData(GetUserDataRequest request, Action<GetUserDataResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            if (NotLoggedIn(errorCallback))
            {
                return;
            }
            Account account = player;
            foreach (Account known in accounts.Values)
            {
                if (known.PlayFabId == request.PlayFabId)
                {
                    account = known;
                }
            }
            resultCallback?.Invoke(new GetUserDataResult { Data = new Dictionary<string, UserDataRecord>(account.Data) });
        }

        public static void GetPlayerStatistics(GetPlayerStatisticsRequest request, Action<GetPlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            if (!NotLoggedIn(errorCallback))
            {
                resultCallback?.Invoke(new GetPlayerStatisticsResult());
            }
        }

        /// <summary>Opens a lobby on a game server of this machine.</summary>
        public static void StartGame(StartGameRequest request, Action<StartGameResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
        {
            if (!NotLoggedIn(errorCallback))
            {
                resultCallback?.Invoke(new StartGameResult
                {
                    LobbyID = NewId(4),
                    ServerHostname = "localhost",
                    ServerPort = 9000 + random.Next(1000),
                    Ticket = NewId(12),
                    Expires = DateTime.UtcNow.AddMinutes(5)
                });
            }
        }
    }
}

namespace PlayFab.ClientModels
{
    public enum Region
    {
        USCentral,
        USEast,
        EUWest,
        Singapore,
        Japan,
        Brazil,
        Australia
    }

    public class LoginWithCustomIDRequest
    {
        public string TitleId;
        public bool? CreateAccount;
        public string CustomId;
    }

    public class LoginResult
    {
        public string PlayFabId;
        public string SessionTicket;
        public bool NewlyCreated;
    }

    public class GetUserDataRequest
    {
        public string PlayFabId;
        public List<string> Keys;
    }

    public class UserDataRecord
    {
        public string Value;
    }

    public class GetUserDataResult
    {
        public Dictionary<string, UserDataRecord> Data;
    }

    public class GetPlayerStatisticsRequest
    {
    }

    public class GetPlayerStatisticsResult
    {
    }

    public class StartGameRequest
    {
        public string BuildVersion;
        public string CharacterId;
        public string GameMode;
        public Region? Region;
        public string StatisticName;
        public string CustomCommandLineData;
    }

    public class StartGameResult
    {
        public DateTime? Expires;
        public string LobbyID;
        public string ServerHostname;
        public int? ServerPort;
        public string Ticket;
    }

    public class CreateSharedGroupRequest
    {
        public string SharedGroupId;
    }

    public class GetSharedGroupDataRequest
    {
        public bool? GetMembers;
        public string SharedGroupId;
    }
}
