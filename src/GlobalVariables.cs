using Android.Content;
using Newtonsoft.Json;
using System.Net.Http;

namespace IPTVStreamPlayer
{
    /// <summary>
    /// Shared by the screens: the recording's file extension, and the provider's addresses built from
    /// the account that login leaves in the "ISP" shared preferences.
    /// </summary>
    public static class GlobalVariables
    {
        public static string recExt = ".ts";
        static HttpClient client = new HttpClient();

        /// <summary>
        /// Fills {0} with the provider's address, {1} with the username and {2} with the password.
        /// </summary>
        public static string Address(Context context, string format)
        {
            ISharedPreferences account = context.GetSharedPreferences("ISP", FileCreationMode.Private);
            return string.Format(format, account.GetString("dns", ""), account.GetString("username", ""), account.GetString("password", ""));
        }

        public static T PlayerApi<T>(Context context, string action)
        {
            string json = client.GetStringAsync(Address(context, "{0}/player_api.php?username={1}&password={2}&action=" + action)).Result;
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
