/*
 * Fetches the provider's programme table for the stream_id passed in the intent, turns each
 * archived entry into a row with its decoded title and an "HH:mm - HH:mm" span, and gives the rows
 * to the adapter. ItemClick indexes showLists with the tapped position, so the list must stay in
 * the order the adapter was given. The kept stream_id and the row's start and end times become a
 * timeshift URL, which goes to RecordInBackground with "1" and the title.
 */
using Android.App;
using Android.OS;
using AndroidX.RecyclerView.Widget;
using IPTVStreamPlayer.Adapters;
using IPTVStreamPlayer.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace IPTVStreamPlayer.Activitys
{
    /// <summary>
    /// Lists one channel's archived programmes; a tapped programme is recorded from the archive.
    /// </summary>
    [Activity(Label = "CatchupDateList")]
    public class CatchupDateList : Activity
    {
        int stream_id;
        List<ShowList> showLists = new List<ShowList>();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_catchup);
            RecyclerView recview = FindViewById<RecyclerView>(Resource.Id.recview);
            stream_id = Intent.GetIntExtra("stream_id", 0);
            try
            {
                CatchupData catchupData = GlobalVariables.PlayerApi<CatchupData>(this, "get_simple_data_table&stream_id=" + stream_id);
                // An entry with a title that is not valid base64, or a time DateTime.Parse
                // rejects, throws out of this loop, so the rows added before it stay and the rest
                // are dropped.
                foreach (CatchupClass item in catchupData.epg_listings.Where(x => x.has_archive == 1))
                {
                    showLists.Add(new ShowList
                    {
                        startdate = item.start,
                        enddate = item.end,
                        // The API sends titles base64-encoded.
                        title = Encoding.UTF8.GetString(Convert.FromBase64String(item.title)),
                        fromto = DateTime.Parse(item.start).ToString("HH:mm") + " - " + DateTime.Parse(item.end).ToString("HH:mm")
                    });
                }
            }
            catch (Exception)
            {
                // A failed load leaves the list empty.
            }
            recview.SetAdapter(new AdapterCatchupDateRecycler(this, recview, showLists));
        }

        public void ItemClick(int position)
        {
            DateTime start = DateTime.Parse(showLists[position].startdate);
            // The cast truncates, so 08:30 to 08:45 gives 15, and the start goes into the path as
            // yyyy-MM-dd:08-30; only {0} to {2} are then filled by Address.
            int minutes = (int)(DateTime.Parse(showLists[position].enddate) - start).TotalMinutes;
            string url = GlobalVariables.Address(this, "{0}/timeshift/{1}/{2}/" + minutes + "/" + start.ToString("yyyy-MM-dd:HH-mm") + "/" + stream_id + ".ts");
            new RecordInBackground(this).Execute(url, "1", showLists[position].title);
        }
    }
}
