/*
 * Plain data classes with no behaviour of their own. The classes marked with the SQLite PrimaryKey
 * attribute (the three category types, Epg, EpgDetails, Episode and SelectedPlayer) are laid out
 * to map to sqlite-net tables. The rest carry no table attributes and group values into nested
 * records, for example CatchupData holding CatchupClass items, MovieInfoData holding Info,
 * AppValidate holding Applist entries, and ClientAppList holding DNSLIST entries.
 */
using Android.Graphics.Drawables;
using SQLite;
using System;
using System.Collections.Generic;

namespace IPTVStreamPlayer.Model
{

    /// <summary>
    /// Holds its two parts as public fields rather than properties, and both part types declare no
    /// members, so the class carries only their presence or null.
    /// </summary>
    public class USERDATA   //user_info, server_info
    {
        public UserInfo user_info;
        public ServerInfo server_info;
    }

    public class UserInfo
    {
    }

    public class ServerInfo
    {
    }

    public class AvailableChannels   //get_live_streams
    {
        public int num { get; set; }
        public string name { get; set; }
        public string stream_icon { get; set; }
        public int stream_id { get; set; }
        public int tv_archive { get; set; }
    }

    public class LiveCategory   //Category
    {
        /// <summary>
        /// With AutoIncrement on an int primary key, sqlite-net assigns id on insert. The text
        /// category_id is a separate value with no key or uniqueness constraint, so the same
        /// category_id can appear in several rows.
        /// </summary>
        [AutoIncrement, PrimaryKey]
        public int id { get; set; }
        public string category_id { get; set; }
        public string category_name { get; set; }
        public int parent_id { get; set; }
        public int totalChannels { get; set; }
        public bool isLocked { get; set; }

    }

    /// <summary>
    /// Same columns as LiveCategory and SeriesCategory but a separate type, so sqlite-net maps it
    /// to its own table.
    /// </summary>
    public class MovieCategory   //Category
    {
        [PrimaryKey, AutoIncrement]
        public int id { get; set; }
        public string category_id { get; set; }
        public string category_name { get; set; }
        public int parent_id { get; set; }
        public int totalChannels { get; set; }
        public bool isLocked { get; set; }
    }

    public class SeriesCategory   //Category
    {
        [AutoIncrement, PrimaryKey]
        public int id { get; set; }
        public string category_id { get; set; }
        public string category_name { get; set; }
        public int parent_id { get; set; }
        public int totalChannels { get; set; }
        public bool isLocked { get; set; }
    }

    /// <summary>
    /// Keeps start and stop as raw strings. EpgDetails holds the same programme fields with
    /// DateTime values alongside their string forms.
    /// </summary>
    public class Epg
    {
        [AutoIncrement, PrimaryKey]
        public int id { get; set; }
        public string channel { get; set; }
        public string start { get; set; }
        public string stop { get; set; }
        public string title { get; set; }
        public string desc { get; set; }
    }

    public class EpgDetails
    {
        [PrimaryKey, AutoIncrement]
        public int id { get; set; }
        public string channel { get; set; }
        /// <summary>
        /// Stored twice, as a DateTime for comparison and ordering and as the string in
        /// startstring, and nothing here keeps the two in step; the same holds for stop and
        /// stopstring.
        /// </summary>
        public DateTime start { get; set; }
        public string startstring { get; set; }
        public DateTime stop { get; set; }
        public string stopstring { get; set; }
        public string title { get; set; }
        public string desc { get; set; }
        /// <summary>
        /// A separate DateTime column, so grouping by date does not depend on parsing start.
        /// </summary>
        public DateTime groupbydate { get; set; }
        public string timespan { get; set; }
    }

    public class CatchupData   //CatchupData
    {
        public List<CatchupClass> epg_listings { get; set; }
    }

    public class CatchupClass   //epg_listings
    {
        public string title { get; set; }
        public string start { get; set; }
        public string end { get; set; }
        public int has_archive { get; set; }
    }

    public class MovieInfoData
    {
        public Info info { get; set; }
    }

    public class Info
    {
        public string director { get; set; }
        public string plot { get; set; }
        public string cast { get; set; }
        public string rating { get; set; }
        public string releasedate { get; set; }
        public string movie_image { get; set; }
        public string genre { get; set; }
        public string duration { get; set; }
        public List<string> backdrop_path { get; set; }
        public string youtube_trailer { get; set; }
    }

    public class Episode  //E P I S O D E S    D A T A
    {
        /// <summary>
        /// recid is the auto-assigned table key, while id is a string held as an ordinary column,
        /// so two rows may share the same id.
        /// </summary>
        [AutoIncrement, PrimaryKey]
        public int recid { get; set; }
        public int series_id { get; set; }
        public string id { get; set; }
        public int episode_num { get; set; }
        public string title { get; set; }
        public string container_extension { get; set; }
        public string custom_sid { get; set; }
        public string added { get; set; }
        public int season { get; set; }
        public string direct_source { get; set; }
        public string cover { get; set; }
        public long recentwatched { get; set; }
    }

    public class JsonSeriesInfo  //E P I S O D E S    D A T A
    {
        /// <summary>
        /// Initialised to an empty dictionary, so a new instance has no null episodes map. Each
        /// string key maps to an array of Episode.
        /// </summary>
        public Dictionary<string, Episode[]> episodes = new Dictionary<string, Episode[]>();
    }

    public class ShowList
    {
        public string startdate { get; set; }
        public string enddate { get; set; }
        public string title { get; set; }
        public string fromto { get; set; }
    }

    public class PlayerList  //PlayerList
    {
        public int id { get; set; }
        public string appname { get; set; }
        public string packagename { get; set; }
        /// <summary>
        /// A Drawable is an in-memory Android object with no sqlite-net column mapping, which is
        /// why this class carries no table attributes.
        /// </summary>
        public Drawable appicon { get; set; }
        public bool isSelected { get; set; }
    }

    public class SelectedPlayer
    {
        /// <summary>
        /// Has the same fields as PlayerList minus the icon. The primary key has no AutoIncrement,
        /// so id must be set by the caller, and inserting an id that already exists violates the
        /// key unless InsertOrReplace is used.
        /// </summary>
        [PrimaryKey]
        public int id { get; set; }
        public string appname { get; set; }
        public string packagename { get; set; }
        public bool isSelected { get; set; }
    }

    public class AppValidate
    {
        public List<Applist> applist { get; set; }
    }

    public class Applist
    {
        public long id { get; set; }
        public string appid { get; set; }
        public string appname { get; set; }
        public DateTime startdate { get; set; }
        public DateTime enddate { get; set; }
        /// <summary>
        /// Held separately from startdate and enddate, and nothing in this class derives it from
        /// them.
        /// </summary>
        public long totaldays { get; set; }
    }

    public class DNSLIST
    {
        public string DNS_NAME { get; set; }
        public string URL_DNS { get; set; }
    }

    public class ClientAppList
    {
        public int ID { get; set; }
        public string RECORD_ID { get; set; }
        public DateTime APP_DATE { get; set; }
        public int CLIENT_ID { get; set; }
        public string CLIENT_NAME { get; set; }
        public string CLIENT_EMAIL { get; set; }
        public string CLIENT_PASS { get; set; }
        public string APP_TYPE { get; set; }
        public int APP_ID { get; set; }
        public string APP_NAME { get; set; }
        /// <summary>
        /// Carries a list of name and URL pairs, one DNSLIST per entry, and may be null if never
        /// assigned.
        /// </summary>
        public List<DNSLIST> URL_DNS { get; set; }
        public string LAST_UPDATE { get; set; }
        public bool IS_ACTIVE { get; set; }
        public string NOTES { get; set; }
    }
}
