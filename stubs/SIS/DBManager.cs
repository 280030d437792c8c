// Replacement for SIS's DBManager: the local store of funds, purchase flags and player data, kept
// in PlayerPrefs. isPurchased is true only after SetToPurchased.
using SimpleJSON;
using UnityEngine;

namespace SIS
{
    public static class DBManager
    {
        public static int GetFunds(string currency) => PlayerPrefs.GetInt("funds_" + currency);

        public static void IncreaseFunds(string currency, int amount) => PlayerPrefs.SetInt("funds_" + currency, GetFunds(currency) + amount);

        public static bool isPurchased(string productId) => PlayerPrefs.GetInt("purchased_" + productId) == 1;

        public static void SetToPurchased(string productId) => PlayerPrefs.SetInt("purchased_" + productId, 1);

        public static JSONNode GetPlayerData(string key) => new JSONData(PlayerPrefs.GetString("data_" + key));

        public static void SetPlayerData(string key, JSONNode data) => PlayerPrefs.SetString("data_" + key, data.Value);
    }
}
